// Stand-in for the scope's vector-icon library (IconGraphicsNameSpace): the icon object type a button item can carry.
namespace IconGraphicsNameSpace
{
    public interface IAIGraphicObject
    {
    }
}
