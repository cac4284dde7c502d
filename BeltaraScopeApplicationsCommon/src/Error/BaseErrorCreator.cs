using System.Collections.Generic;
using Beltara.Scope.Applications.Common.Interfaces;

namespace Beltara.Scope.Applications.Common.Error
{
    /// <summary>
    /// Base class for a module's error table; derived classes fill ModuleErrorList in
    /// CreateErrorCodes.
    /// </summary>
    public abstract class BaseErrorCreator
    {
        protected List<IErrorData> ModuleErrorList;
        protected bool ErrorTableCreated;
        protected int NoOfErrorCodes;
        protected abstract void CreateErrorCodes();
        

        /// <summary>
        /// The constructor makes a virtual call, so CreateErrorCodes runs before the derived
        /// class's constructor body and field initialisers have run.
        /// </summary>
        public BaseErrorCreator(int numErrorCodes)
        {
            CreateAndRegisterSpecificErrorCodesWithFrameWork(numErrorCodes);
        }


        public virtual List<IErrorData> ErrorList()
        {
            return ModuleErrorList; 
        }

        /// <summary>
        /// Returns true, if specific error code are created else returns false.
        /// Specific class should impement a scheme here. This class will not help further.
        /// </summary>
        /// <returns></returns>
        protected virtual bool IsErrorTableCreated()
        {
           return ErrorTableCreated;
        }

        protected virtual void SetNoOfErrorCodes(int noOferrorcodes)
        {
            NoOfErrorCodes = noOferrorcodes;
        }

        protected virtual void RegisterErrorCodes()
        {

        }

        /// <summary>
        /// By default, this mechanism will be called for initialization purpose.
        /// Called by the specific class which matters.
        /// </summary>
        /// <param name="btablecreated"></param>
        protected virtual void SetErrorTableCreated(bool btablecreated)
        {
            ErrorTableCreated = btablecreated;
        }

        public void CreateAndRegisterSpecificErrorCodesWithFrameWork(int nNoOferrorcodes)
        {
            // The table is built only once: after this succeeds, later calls do nothing.
            if (!IsErrorTableCreated())
            {
                SetNoOfErrorCodes(nNoOferrorcodes);
                CreateErrorCodes();
                RegisterErrorCodes();
                SetErrorTableCreated(true);
            }
        }
    }

}
