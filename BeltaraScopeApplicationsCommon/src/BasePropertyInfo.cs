using System;
using System.Linq;

using System.ComponentModel;
using System.Reflection;

using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.Interfaces;

namespace Beltara.Scope.Applications.Common
{
    /// <summary>
    /// This class provides the base implementation for a property that can be tracked
    /// and acted upon as the property values change. The base implementation in this class does not
    /// know if a property value has changed. But implementations deriving from these base types are expected to 
    /// call the OnPropertyChanged method when a property value has changed. This provides INotifyPropertyChanged
    /// behavior for an object.
    /// </summary>
    public class BasePropertyInfo: IPropertyInfo, INotifyPropertyChanged
    {
        #region "Public Members"

        /// <summary>
        /// Public switch checked by SetProperty. When false, values are still set but
        /// PropertyChanged is not raised.
        /// </summary>
        public bool raiseOnPropertyChanged = true;

        #endregion

        #region "Constructors"

        public BasePropertyInfo()
        {

        }
        #endregion

        #region "IPropertyinfo members"

        #region "INotifyPropertyChanged Members"
        /// <summary>
        /// This event is fired when a property is changed using the SetProperty method.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;
        #endregion

        /// <summary>
        /// Returns false only when an exception is caught. A missing or read-only property, an
        /// unchanged value or a rejected value all return true, with nothing stored.
        /// </summary>
        public virtual bool SetProperty(string propertyName, object value)
        {
            bool retVal = true;
            try
            {
                // GetProperty throws on a null name or an ambiguous match, such as overloaded
                // indexers. The catch turns this into false.
                PropertyInfo pInfo = GetType().GetProperty(propertyName);
                if (pInfo != null && pInfo.CanWrite)
                {
                    //if the property value is not the same as the new property value being set,
                    //set it
                    if (GetProperty(propertyName) != value && ValidateValue(propertyName, value) == true)
                    {
                        // SetValue throws if the value's type does not match the property. The
                        // catch below then makes the call return false, and no event is raised.
                        pInfo.SetValue(this, value, null);

                        // Listeners are told only after the value is stored. Clearing
                        // raiseOnPropertyChanged stores values silently.
                        if (raiseOnPropertyChanged) OnPropertyChanged(propertyName);
                    }
                }
            }
            catch (Exception e)
            {
                DebugTracer.WriteError("BaseMeasurement", "SetConfigurationProperty", "Exception: " + e.ToString());
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// A null result can mean a missing or write-only property, a caught exception, or a
        /// property whose value is null.
        /// </summary>
        public virtual object GetProperty(string propertyName)
        {
            object retVal = null;
            try
            {
                PropertyInfo pInfo = GetType().GetProperty(propertyName);
                if (pInfo != null && pInfo.CanRead)
                {
                    retVal = pInfo.GetValue(this, null);
                }
            }
            catch (Exception e)
            {
                DebugTracer.WriteError("BaseMeasurement", "GetConfigurationProperty", "Exception: " + e.ToString());
                retVal = null;
            }
            return retVal;
        }
        #endregion

        #region "Protected Methods"
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// This method validates a value for the property.
        /// The derived class should override this to add custom validation logic for any property that needs to be validated.
        /// </summary>
        /// <param name="propertyName">The name of the property to validate.</param>
        /// <param name="value">The value of the property to validate.</param>
        /// <returns>True if the value is valid, false otherwise.</returns>
        protected virtual bool ValidateValue(string propertyName, object value)
        {
            return true;
        }
        #endregion

        #region "Public Implementations"
        /// <summary>
        /// Empty when the property has no UserAttribute.
        /// </summary>
        public virtual string PropertyNameToString(string propertyName)
        {
            string retValue = string.Empty;

            UserAttribute attribute = GetCustomAttribute(propertyName);
            if (attribute != null)
            {
                retValue = attribute.ParameterDisplayName;
            }
            return retValue;
        }

        public virtual string PropertyValueToString(string propertyName)
        {
            string retValue = string.Empty;
            
            retValue = UtilityClass.GetFormattedValue(GetProperty(propertyName), GetPropertyUnit(propertyName));
            
            return retValue;
        }

        /// <summary>
        /// Empty when the property has no UserAttribute, so the value is formatted without a unit.
        /// </summary>
        protected virtual string GetPropertyUnit(string propertyName)
        {
            string retValue = string.Empty;

            UserAttribute attribute = GetCustomAttribute(propertyName);
            if (attribute != null)
            {
                retValue = attribute.ParameterUnits;
            }
            return retValue;
        }

        /// <summary>
        /// Returns null when the property is missing, has no getter, or has no UserAttribute. The
        /// first UserAttribute found wins.
        /// </summary>
        protected UserAttribute GetCustomAttribute(string propertyName)
        {
            UserAttribute retValue = null;

            PropertyInfo pInfo = GetType().GetProperty(propertyName);
            if (pInfo != null && pInfo.CanRead)
            {
                Type type = typeof(UserAttribute);

                // inherit is false, so attributes on a base class declaration of an overridden
                // property are not found.
                object[] attributes = pInfo.GetCustomAttributes(type, false);
                if (attributes != null)
                {
                    UserAttribute tempAttribute = null;
                    foreach (object attribute in attributes)
                    {
                        tempAttribute = attribute as UserAttribute;
                        if (tempAttribute != null)
                        {
                            retValue = tempAttribute;
                            break;
                        }
                    }
                }
            }
            return retValue;
        }
        #endregion

    }
}
