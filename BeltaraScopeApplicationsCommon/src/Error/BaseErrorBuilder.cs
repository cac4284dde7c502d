/*
 * Keeps the error catalogue as two parallel lists, where the code at position i of
 * ListOfErrorCodes belongs to the entry at position i of ActiveListOfErrorData, so IndexOf on a
 * code gives the position of its entry. Adding an entry whose code is new appends to both lists.
 * Adding one whose code is already present replaces the entry in place and leaves the codes list
 * unchanged. BaseErrorManager loads module lists through the list overload and reads entries back
 * by code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Beltara.Scope.Applications.Common.Interfaces;

namespace Beltara.Scope.Applications.Common.Error
{
    public sealed class BaseErrorBuilder : IErrorInformation
    {
        /// <summary>
        ///Generic Methodology which any other product types that are dervied from this class
        ///need not worry about where this stuff is coming from.
        /// </summary>
        private List<IErrorData> ActiveListOfErrorData { get; set; }

        private IList<int> ListOfErrorCodes { get; set; }
        

        public BaseErrorBuilder()
        {
            if (ActiveListOfErrorData == null)
            {
                ActiveListOfErrorData = new List<IErrorData>();
            }
            if (ListOfErrorCodes == null)
            {
                ListOfErrorCodes = new List<int>();
            }
        }

        public bool SetErrorInformation(IErrorData errorData)
        {
            if (ActiveListOfErrorData == null)
            {
                ActiveListOfErrorData = new List<IErrorData>();
                ListOfErrorCodes = new List<int>();

                if (errorData != null)
                {
                    ActiveListOfErrorData.Add(errorData);
                    ListOfErrorCodes.Add(errorData.ErrorCode);
                    return true;
                }
            }
            else if (ListOfErrorCodes != null)
            {
                // IndexOf returns -1 for a code not yet stored, which UpdateErrorInformation takes
                // as the signal to append.
                int index = ListOfErrorCodes.IndexOf(errorData.ErrorCode);
                return UpdateErrorInformation(errorData, index);
            }
            return false;
        }

        private bool UpdateErrorInformation(IErrorData errorData, int index)
        {
            bool result = false;
            if (index == -1)
            {
                ActiveListOfErrorData.Add(errorData);
                ListOfErrorCodes.Add(errorData.ErrorCode);
                result = true;
            }
            else if (ActiveListOfErrorData.Count > index)
            {
                // The code at this position is already errorData's code, so only the entry list
                // changes and the pairing still holds.
                ActiveListOfErrorData[index] = errorData;
                result = true;
            }
            return result;
        }

        public bool SetErrorInformation(List<IErrorData> listOferrorData)
        {
            int index;
            if (ActiveListOfErrorData == null)
            {
                ActiveListOfErrorData = new List<IErrorData>();
                ListOfErrorCodes = new List<int>();
                if (listOferrorData != null)
                {
                    // Each element is cast to the concrete ErrorData, so any other IErrorData
                    // implementation in the list throws InvalidCastException.
                    foreach (ErrorData errorData in listOferrorData)
                    {
                        ActiveListOfErrorData.Add(errorData);
                        ListOfErrorCodes.Add(errorData.ErrorCode);
                    }
                }
            }
            else if (ListOfErrorCodes != null && listOferrorData != null)
            {
                foreach (ErrorData errorData in listOferrorData)
                {
                    // Duplicate codes within one list collapse: with stored codes [100, 205], a
                    // list carrying 205 twice replaces index 1 twice and the later entry wins.
                    index = ListOfErrorCodes.IndexOf(errorData.ErrorCode);
                    UpdateErrorInformation(errorData, index);
                }
            }
            // Returns true whatever happened to the individual entries.
            return true;
        }

        public IErrorData GetErrorInformation(int errcode)
        {
            if (ListOfErrorCodes != null)
            {
                int index = ListOfErrorCodes.IndexOf(errcode);
                // A code not in the catalogue yields null; BaseErrorManager.Notify then falls back
                // to the entry for code 100.
                if (ActiveListOfErrorData.Count > index && index!=-1)
                {
                    ErrorData data = (ErrorData)ActiveListOfErrorData[index];
                    return data;
                }
            }
            return null;
        }

        public List<IErrorData> GetErrorRepositary()
        {
            // Hands out the live list, not a copy; adding or removing through it would leave the
            // codes list out of step.
            return ActiveListOfErrorData;
        }

        public void ClearErrorRepositary()
        {
            if (ActiveListOfErrorData != null)
            {
                ActiveListOfErrorData.Clear();
            }
            if (ListOfErrorCodes != null)
            {
                ListOfErrorCodes.Clear();
            }
        }
    }
}
