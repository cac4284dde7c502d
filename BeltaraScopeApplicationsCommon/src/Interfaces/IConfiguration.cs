using System.ComponentModel;

namespace Beltara.Scope.Applications.Common.Interfaces
{
    /// <summary>
    /// Interface to the Config Panels
    /// </summary>
    public interface IConfiguration : Zalrotor.Scope.Applications.AILClassLibrary.ISaveRecall, IPropertyInfo, INotifyPropertyChanged
    {
        /// <summary>
        /// Reports the data from the Config Panels
        /// </summary>
        /// <returns>string with data separated by tabs</returns>
        string ReportOutConfigData();
    }
}
