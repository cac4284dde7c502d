using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Scope.ISDBClient;
namespace Beltara.Scope.Applications.Common.Utils
{
    /// <summary>
    /// Common utility class
    /// </summary>
    public static class UtilityClass
    {
        public static bool IsUnitTestingInProgress = false;
        /// <summary>
        /// Checks whether effecive acquisition is required or not.
        /// </summary>
        /// <param name="measList">measurement list</param>
        /// <returns>true if required otherwise false.</returns>
        public static bool IsAcquisitionRequired(IList<IMeasurement> measList)
        {
            bool retVal = false;
            if (measList != null)
            {
                if (measList.Count > 0)
                {
                    string srcName = string.Empty;
                    IList<string> selectedSrcList = new List<string>();
                    foreach(IMeasurement meas in measList)
                    {
                        var srcList = meas.SelectedSources;
                        foreach (SourceChannel src in srcList)
                        {
                            // Sources are collected by name with duplicates removed, so every
                            // source is checked once, in the order the measurements first list it.
                            srcName = src.SourceName.ToString();
                            if (!selectedSrcList.Contains(srcName))
                            {
                                selectedSrcList.Add(srcName);
                            }
                        }
                    }
                    //Render the selected list to check whether should acquire or not.
                    IList<string> chSrcList;
                    foreach(string src in selectedSrcList)
                    {
                        if (src != null)
                        {
                            // Checks run in a fixed order, and the first source that matches
                            // decides the result. A search source yields false, even if sources
                            // listed after it would need acquisition.
                            if (src.ToUpper().Contains("SEARCH"))
                            {
                                retVal = false;
                                break;
                            }
                            else if (src.ToUpper().Contains("CH") || src.ToUpper().Contains("B") || src.ToUpper().Contains("D"))
                            {
                                retVal = true;
                                break;
                            }
                            else if (src.ToUpper().Contains("MATH"))
                            {
                                chSrcList = new List<string>();
                                // A math source requires acquisition only when its expression
                                // refers, at some level, to at least one channel. References to
                                // REF waveforms alone do not count.
                                ExtractChfromMath(ref chSrcList, src);
                                if (chSrcList.Count != 0)
                                {
                                    retVal = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Goes recursive and extracts CH sources from all levels and puts it in sources.
        /// MathChannel in scope supports expression where it can contains both references to source
        /// and math also in any level.
        /// </summary>
        /// <param name="sources">out channel sources</param>
        /// <param name="mathSource">math source to work in</param>
        public static void ExtractChfromMath(ref IList<string> sources, string mathSource)
        {
            IList<string> srcList = new List<string>();
            ExtractSrcFromMath(ref srcList, mathSource);
            foreach (string src in srcList)
            {                
                // Keeps only names that contain "CH", in any case, and drops REF entries found by
                // the full extraction.
                if (src.IndexOf("CH", StringComparison.CurrentCultureIgnoreCase) != -1)
                {
                    if (!sources.Contains(src))
                    {
                        sources.Add(src);
                    }          
                }
            }
        }

        /// <summary>
        /// Goes recursive and extracts needed items from all levels and puts it in sources.
        /// MathChannel in scope supports expression where it can contains both references to source
        /// and math also in any level.
        /// </summary>
        /// <param name="sources">out math extracted sources</param>
        /// <param name="mathSource">math source to work in</param>
        public static void ExtractSrcFromMath(ref IList<string> sources, string mathSource)
        {
            string[] acceptedSrc = new string[] { "CH", "REF" };

            string mathChannelNo = mathSource;
            // Names that already contain "wfm" are taken as ISDB names. Any other name is
            // translated from its data-store form first.
            if (mathChannelNo.IndexOf("wfm", StringComparison.CurrentCultureIgnoreCase) == -1)
            {
                mathChannelNo = WfmNameTranslationTable.GetIsdbNameForDataStoreName( mathSource.ToUpper() );
            }
            // Only the last character is taken as the math number, so this handles at most nine
            // math waveforms, and it must be a digit or Parse throws. The number is 1-based and is
            // turned into an index into the exprMath array.
            long chNo = Int64.Parse( mathChannelNo.Substring(mathChannelNo.Length - 1) );
            // The expression is lowered here, while every search below ignores case, so "CH",
            // "REF" and "MATH" still match the lowercase text.
            string expr = CISDBClient.ISDBParameter["mathWfmMgr.exprMath"][chNo - 1].SyncStringValue.ToLower();

            string mathExpr = expr;
            int startIndex = 0;
            foreach (string chSrc in acceptedSrc)
            {
                mathExpr = expr;
                startIndex = mathExpr.IndexOf(chSrc, StringComparison.CurrentCultureIgnoreCase);
                while (startIndex > -1)
                {
                    // Takes the prefix plus exactly one character, so "ch1" or "ref2" is matched
                    // but a two-digit number keeps only its first digit. If a prefix sits at the
                    // very end of the expression, Substring throws.
                    int length = chSrc.Length + 1;
                    string chStr = mathExpr.Substring(startIndex, length);

                    mathChannelNo = WfmNameTranslationTable.GetIsdbNameForDataStoreName(chStr.ToUpper());

                    // Names are collected only while fewer than four are held. Later references,
                    // including those found deeper in the recursion, are dropped without notice.
                    if (sources.Count < 4)
                    {
                        if (!sources.Contains(mathChannelNo))
                        {
                            sources.Add(mathChannelNo);
                        }
                    }

                    // Cutting off the processed part makes the next IndexOf find the following
                    // occurrence, so the loop ends once the expression runs out of matches.
                    mathExpr = mathExpr.Substring(startIndex + length); //Trim so far processed.

                    startIndex = mathExpr.IndexOf(chSrc, StringComparison.CurrentCultureIgnoreCase);
                }
            }
            
            // Math references are searched in the full expression again, after all CH and REF
            // names at this level have been added.
            mathExpr = expr;
            startIndex = mathExpr.IndexOf("MATH", StringComparison.CurrentCultureIgnoreCase);
            while (startIndex > -1)
            {
                // Reads "math" plus one digit, which becomes the nested math source. A math
                // expression that refers to itself, directly or through a cycle, recurses without
                // end.
                string chStr = mathExpr.Substring(startIndex, 5); //Math1 also contains Math itself - note result.
                mathChannelNo = WfmNameTranslationTable.GetIsdbNameForDataStoreName(chStr.ToUpper());

                //So go recursive
                ExtractSrcFromMath(ref sources, mathChannelNo);

                //Cut it to check for other math!!
                mathExpr = mathExpr.Substring(mathExpr.IndexOf("MATH", StringComparison.CurrentCultureIgnoreCase) + 5);

                startIndex = mathExpr.IndexOf("MATH", StringComparison.CurrentCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Sets scope parameter
        /// </summary>
        /// <param name="paramName">param name</param>
        /// <param name="paramValue">param value</param>
        /// <param name="isSyncCmd">is sync command needed.</param>
        public static void SetScopeParam(string paramName, string paramValue, bool isSyncCmd)
        {
            if (!string.IsNullOrWhiteSpace(paramName) && !string.IsNullOrWhiteSpace(paramValue))
            {
                // The value is written only when it differs from the current string value, which
                // avoids a round trip to the instrument. Blank names or values are ignored.
                if ( GetScopeParamValue(paramName) != paramValue )
                {
                    if (isSyncCmd)
                    {
                        CISDBClient.ISDBParameter[paramName].SyncStringValue = paramValue;
                    }
                    else
                    {
                        CISDBClient.ISDBParameter[paramName].StringValue = paramValue;
                    }
                }
                
            }
        }

        /// <summary>
        /// Get scope param value
        /// </summary>
        /// <param name="paramName">param name</param>
        /// <returns>string param value</returns>
        public static string GetScopeParamValue(string paramName)
        {
            string retVal = string.Empty;
            if (!string.IsNullOrWhiteSpace(paramName))
            {
                retVal = CISDBClient.ISDBParameter[paramName].StringValue;
            }
            // Always returns a non-null string, so callers can compare to an empty string without
            // checking for null.
            return retVal != null ? retVal : string.Empty;
        }

        /// <summary>
        /// Get active source list from measurements.
        /// </summary>
        /// <param name="measList">measurements</param>
        /// <returns>active source list</returns>
        public static IList<SourceName> GetActiveSourceList(IList<IMeasurement> measList)
        {
            IList<SourceName> retVal = new List<SourceName>();
            if (measList != null)
            {
                IMeasurement meas;
                SourceName srcName;
                for (int index = 0; index < measList.Count; index++)
                {
                    meas = measList[index];
                    if (meas != null)
                    {
                        foreach (SourceChannel src in meas.SelectedSources)
                        {
                            srcName = src.SourceName;
                            if (!retVal.Contains(srcName))
                            {
                                retVal.Add(srcName);
                            }
                        }
                    }
                }
            }
            return retVal;
        }


        /// <summary>
        /// Formats result value each specific way.
        /// </summary>
        /// <param name="resultValue">result value</param>
        /// <param name="unit">appending unit</param>
        /// <returns>valid formatted result</returns>
        public static string GetFormattedValue(object resultValue, string unit)
        {
            string retVal = string.Empty;
            if (resultValue is double)
            {
                retVal = GetFormattedValue((double)resultValue, unit);
            }
            else if (resultValue is int)
            {
                retVal = GetFormattedValue((int)resultValue, unit);
            }
            else if (resultValue is bool)
            {
                bool isEnabled = Convert.ToBoolean(resultValue);
                retVal = isEnabled ? "Enabled" : "Disabled";
            }
            else if (resultValue.ToString() != null)
            {
                retVal = resultValue.ToString();
            }
            return retVal;
        }

        /// <summary>
        /// Formats result value each specific way.
        /// </summary>
        /// <param name="resultValue">result value</param>
        /// <param name="decimals">have that much floating points.</param>        
        /// <returns>valid formatted result</returns>
        public static string GetFormattedValue(double resultValue, int decimals = 4)
        {
            string retVal = string.Empty;
            
            NumberToScientificFormatter stringFormatter = new NumberToScientificFormatter(decimals);
            retVal = stringFormatter.stringForScopeValue(resultValue);
            // Adds a zero when the formatter leaves a trailing point, so "5." becomes "5.0".
            if (retVal.EndsWith(".")) retVal += "0";
            return retVal;
        }

        /// <summary>
        /// Formats result value each specific way.
        /// </summary>
        /// <param name="resultValue">result value</param>
        /// <param name="unit">appending unit</param>
        /// <param name="decimals">have that much floating points.</param>        
        /// <returns>valid formatted result</returns>
        public static string GetFormattedValue(double resultValue, string unit, int decimals = 4)
        {
            string retVal = string.Empty;
            retVal = GetFormattedValue(resultValue, decimals);
            return retVal + unit;
        }

        /// <summary>
        /// Formats result value each specific way.
        /// </summary>
        /// <param name="resultValue">result value</param>
        /// <param name="unit">appending unit</param>
        /// <param name="decimals">have that much floating points.</param>        
        /// <returns>valid formatted result</returns>
        public static string GetFormattedValue(int resultValue, string unit, int decimals = 4)
        {
            string retVal = string.Empty;

            NumberToScientificFormatter stringFormatter = new NumberToScientificFormatter(decimals);
            retVal = stringFormatter.stringForScopeValue(resultValue);
            return retVal + unit;
        }


        /// <summary>
        /// Adds source display names to string builder.
        /// </summary>
        /// <param name="builder">out string builder</param>
        /// <param name="meas">measurement data</param>
        /// <param name="isTrailingSeparatorNeeded">true if needed otherwise false.</param>
        public static void AddSourceForReport(StringBuilder builder, IMeasurement meas, bool isTrailingSeparatorNeeded)
        {
            if (meas != null)
            {
                AddContentForReport(builder, meas.SourceDisplayName);                
                if (isTrailingSeparatorNeeded)
                {
                    AddSeparatorForReport(builder);
                }
            }
        }

        /// <summary>
        /// Add configuration fo report.
        /// </summary>
        /// <param name="builder">out string builder</param>
        /// <param name="config">configuration data</param>
        /// <param name="propName">property name string for feed.</param>
        /// <param name="isTrailingSeparatorNeeded">true if needed otherwise false.</param>
        public static void AddConfigForReport(StringBuilder builder, IConfiguration config, string propName, bool isTrailingSeparatorNeeded = true)
        {
            if (builder != null && config != null && !string.IsNullOrWhiteSpace(propName))
            {
                string displayPropName = config.PropertyNameToString(propName);
                string propValue = config.PropertyValueToString(propName);
                string display = CombinePropertyNameAndValue(displayPropName, propValue);
                AddContentForReport(builder, display);
                if (isTrailingSeparatorNeeded)
                {
                    AddSeparatorForReport(builder);
                }
            }
        }

        /// <summary>
        /// Adds separator for report
        /// </summary>
        /// <param name="builder">out string builder</param>
        public static void AddSeparatorForReport(StringBuilder builder)
        {
            AddContentForReport(builder, "; ");
        }


        /// <summary>
        /// Adds content for report.
        /// </summary>
        /// <param name="builder">out string builder</param>
        /// <param name="content">content to add</param>
        public static void AddContentForReport(StringBuilder builder, string content)
        {
            if (builder != null)
            {
                builder.Append(content);
            }
        }

        /// <summary>
        /// Combines property name and value based on separator.
        /// </summary>
        /// <param name="displayPropName">disaply name</param>
        /// <param name="propValue">property value</param>
        /// <returns></returns>
        public static string CombinePropertyNameAndValue(string displayPropName, string propValue)
        {
            string retVal = string.Empty;
            if (!string.IsNullOrWhiteSpace(displayPropName) && !string.IsNullOrWhiteSpace(propValue))
            {

                StringBuilder sb = new StringBuilder();
                retVal = sb.Append(displayPropName).Append(": ").Append(propValue).ToString();
            }
            return retVal;
        }


        /// <summary>
        /// Fetches the property value.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="aPropInfoList">aPropInfoList - any Classes implement IPropertyInfo.</param>
        /// <returns>property value</returns>
        public static object GetPropertyValue(string propertyName,
            List<IMeasurementResult> aPropInfoList)
        {
            object retVal = null;
            foreach (IPropertyInfo item in aPropInfoList)
            {
                PropertyInfo[] properties = item.GetType().GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    string name = property.Name;
                    // The first matching property wins across the whole list. AccumulatedResults
                    // and Summary are never returned, and a property whose value is null lets the
                    // search go on to the next item.
                    if (name.Equals(propertyName) && !name.Equals("AccumulatedResults") && !name.Equals("Summary"))
                    {
                        retVal = item.GetProperty(name);
                        break;
                    }
                }
                if (retVal != null)
                {
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Fetches the configuration.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="aPropInfoList">aPropInfoList - any Classes implement IPropertyInfo.</param>
        /// <returns>IConfiguration</returns>
        public static IConfiguration GetConfiguration(
            string propertyName, IList<IConfiguration> aPropInfoList)
        {
            IConfiguration retVal = null;
            foreach (IConfiguration item in aPropInfoList)
            {
                PropertyInfo[] properties = item.GetType().GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    string name = property.Name;
                    if (name.Equals(propertyName))
                    {
                        retVal = item;
                        break;
                    }
                }
                if (retVal != null)
                {
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Fetches Measurement Results Property Names Of Type DataTable.
        /// </summary>
        /// <param name="aPropInfoList">measurement results.</param>
        /// <returns>IList of string</returns>
        public static IList<string> GetResultDataTablePropertyNames(IList<IMeasurementResult> aPropInfoList)
        {
            IList<string> retVal = new List<string>();
            foreach (IMeasurementResult item in aPropInfoList)
            {
                PropertyInfo[] properties = item.GetType().GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    // Only properties whose getter is public are checked. A property with no
                    // public getter makes GetGetMethod return null and throws.
                    if (property.GetGetMethod().ReturnType == typeof(System.Data.DataTable))
                    {
                        retVal.Add(property.Name);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Creates XML for given typename and passes to path.
        /// </summary>
        /// <param name="typeName">typename given</param>
        /// <param name="tableToWrite">table to write</param>
        /// <param name="xmlPath">out xml path created</param>
        /// <param name="appSpecialFolder">special folder path.</param>
        public static void CreateXMLForReport(string typeName, DataTable tableToWrite, string appSpecialFolder, out string xmlPath)
        {
            if (!Directory.Exists(appSpecialFolder))
            {
                Directory.CreateDirectory(appSpecialFolder);
            }
            // Replaces slashes so that a type name like "A/B" cannot be taken as a subfolder.
            typeName = typeName.Replace("/", "_");
            //Autoincrement
            typeName = GetAutoIncrementedFileName(typeName);

            string fileName = typeName + ".xml";
            xmlPath = Path.Combine(appSpecialFolder, fileName);
            tableToWrite.WriteXml(xmlPath);
        }

        /// <summary>
        /// Get auto incremented file name
        /// </summary>
        /// <param name="filename">file name</param>
        /// <returns>incremented file name</returns>
        private static string GetAutoIncrementedFileName(string filename)
        {
            DateTime timeNow = DateTime.Now;
            // The date and time parts are not zero-padded, so names do not sort by time and two
            // different times can give the same prefix. Two exports within the same second
            // overwrite each other.
            filename = timeNow.Year.ToString() +
                timeNow.Month.ToString() +
                timeNow.Day.ToString() + "_" +
                 timeNow.Hour.ToString() +
                timeNow.Minute.ToString() +
                timeNow.Second.ToString() + "_" + filename;
            return filename;
        }

        /// <summary>
        /// Saves image specific way.
        /// </summary>
        /// <param name="sourceImagePath">source image for save</param>
        /// <param name="destImagePath">destination image to save</param>
        /// <param name="format">saving image format</param>
        /// <returns>true if save willbe success otherwise false.</returns>
        public static bool SaveImage(string sourceImagePath, string destImagePath, System.Drawing.Imaging.ImageFormat format)
        {
            bool retVal = false;
            Bitmap b = null;
            Image scaledImage = null;
            // There is no catch block, so a failure throws to the caller instead of returning
            // false, and both bitmaps are still disposed.
            try
            {
                b = new Bitmap(sourceImagePath);

                // Screenshots are always saved at 92 percent of their original size.
                scaledImage = ScaleByPercent(b, 92);

                scaledImage.Save(destImagePath, format);
                retVal = true;
            }
            finally
            {
                if (scaledImage != null)
                {
                    scaledImage.Dispose();
                    scaledImage = null;
                }
                if (b != null)
                {
                    b.Dispose();
                    b = null;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Resizing image
        /// </summary>
        /// <param name="imgPhoto">Original Image object</param>
        /// <param name="Percent">Percentage for resizing, integer type required</param>
        /// <returns>Resized Image object</returns>
        public static Image ScaleByPercent(Image imgPhoto, int Percent)
        {
            float nPercent = (Percent / 100f);

            int sourceWidth = imgPhoto.Width;
            int sourceHeight = imgPhoto.Height;
            int sourceX = 0;
            int sourceY = 0;
            int destX = 0;
            int destY = 0;

            // Sizes are truncated, so a 1000 by 750 image at 92 percent becomes 920 by 690. A
            // width or height that truncates to 0 makes the Bitmap constructor throw.
            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            // The copy is always 24-bit RGB, so any transparency is lost. The caller owns the
            // returned bitmap and must dispose it.
            Bitmap bmPhoto = new Bitmap(destWidth, destHeight, PixelFormat.Format24bppRgb);
            bmPhoto.SetResolution(imgPhoto.HorizontalResolution, imgPhoto.VerticalResolution);

            Graphics grPhoto = Graphics.FromImage(bmPhoto);
            grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            grPhoto.DrawImage(imgPhoto,
                new Rectangle(destX, destY, destWidth, destHeight),
                new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
                GraphicsUnit.Pixel);

            grPhoto.Dispose();
            return bmPhoto;
        }

        /// <summary>
        /// This function returns the scope model name
        /// </summary>
        /// <returns>ScopeModelName</returns>
        public static string GetInstrumentModelName()
        {
            CISDBParameter scopeConfig = CISDBClient.ISDBParameter["hwAccount.Scope_config"];
            return scopeConfig.StringValue;
        }

        /// <summary>
        /// Fetches Instrument FW Version
        /// </summary>
        /// <returns>Instrument FW Version</returns>
        public static string GetInstrumentFWVersion()
        {
            CISDBParameter scopeConfig = CISDBClient.ISDBParameter["hwAccount.Scope_version"];
            return scopeConfig.StringValue;
        }

        /// <summary>
        /// Get Probe index for probe name.
        /// </summary>
        /// <param name="probename">probe name</param>
        /// <param name="strArrProbeList">string arr of probe names</param>
        /// <returns>appropriate probe index</returns>        
        public static int GetProbeIndexForProbeName(string probename, string[] strArrProbeList)
        {
            if (strArrProbeList != null)
            {
                for (int index = 0; index < strArrProbeList.Length; index++)
                {
                    if (strArrProbeList[index].Equals(probename))
                    {
                        return index;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Gets the active probe type for corresponding source.
        /// </summary>
        /// <param name="index">channel index</param>
        /// <returns>active probe type string</returns>
        public static string GetProbeTypeForSourceIndex(int index)
        {
            CISDBParameter probeType = CISDBClient.ISDBParameter["signalPathMgr.probeType"];
            return probeType[index].StringValue;
        }

        /// <summary>
        /// Gets the active probe type units for corresponding source.
        /// </summary>
        /// <param name="index">channel index</param>
        /// <returns>active probe type string</returns>
        public static string GetProbeUnitsForSourceIndex(int index)
        {
            CISDBParameter parameter = CISDBClient.ISDBParameter["signalPathMgr.probeUnits"];
            return parameter[index].StringValue;
        }

        /// <summary>
        /// Get currently set sources and its selected probe informations
        /// </summary>
        /// <param name="lpi">out prob infos</param>
        /// <param name="strArrProbeList">string arr of probe list</param>
        public static void GetCurrentlySetSourcesAndTheirProbes(List<ProbeInfo> lpi, string[] strArrProbeList)
        {
            // Always scans four channels, whatever the instrument reports.
            int numChannels = 4;
            for (int iIndex = 0; iIndex < numChannels; iIndex++)
            {
                string probeType = GetProbeTypeForSourceIndex(iIndex);
                int iProbeSelectedIndex = GetProbeIndexForProbeName(probeType, strArrProbeList);
                // An unknown probe name falls back to index 0. The probe pickers below treat index
                // 0 as no valid probe.
                if (iProbeSelectedIndex < 0)
                {
                    iProbeSelectedIndex = 0;
                }
                if (probeType != null)
                {
                    lpi.Add(new ProbeInfo(iIndex, iProbeSelectedIndex, probeType));
                }
            }
        }
        /// <summary>
        /// This function returns the scope bandwidth derived from the instrument model name.
        /// </summary>
        /// <returns>scope bandwidth</returns>        
        public static double FindScopeBandwidth()
        {
            // This default is used only when the model parameter comes back empty. A null value
            // goes through to the parser unchanged.
            string scopeModel = "MSO5032";
            string scopeModelName = GetInstrumentModelName();
            if (scopeModelName != string.Empty)
            {
                scopeModel = scopeModelName;
            }
            return FindScopeUIBandwidthFromIDN(scopeModel);
        }

        /// <summary>
        /// This function returns the scope bandwidth.
        /// </summary>
        public static double FindScopeUIBandwidthFromIDN(string model)
        {
            string bwString = model;
            int indexStart = 0;
            // If the model holds no digit, indexStart stays 0 and the scan below starts at the
            // beginning of the whole string.
            for (int index = 0; index < model.Length; index++)
            {
                if (Char.IsDigit(model[index]) == true)
                {
                    indexStart = index;
                    break;
                }
            }

            string bwSubString = model.Substring(indexStart);
            int indexEnd = bwSubString.Length;
            for (int index = 0; index < bwSubString.Length; index++)
            {
                if (Char.IsDigit(bwSubString[index]) == false)
                {
                    indexEnd = index;
                    break;
                }
            }
            // Takes the digits after the first one, dropping the first and the last digit of the
            // run. For the default "MSO5032" the run is "5032", so "03" is parsed as 3 and two
            // digits scale it by 1e8, giving 3e8. A model with fewer than two digits makes the
            // length negative and Substring throws.
            bwString = bwSubString.Substring(1, (indexEnd - 2));

            double retBW = 1.0;
            if (double.TryParse(bwString, out retBW))
            {
                // Scaling depends only on how many digits were kept: one digit gives megahertz
                // units and two or three digits give 1e8 units. Four or more digits stay unscaled,
                // and a failed parse leaves retBW at 0 because TryParse clears it.
                switch (bwString.Length)
                {
                    case 1:
                        {                      
                            retBW = retBW * 1e6;
                            break;
                        }

                    case 2:
                        {
                            retBW = retBW * 1e8;
                            break;
                        }
                    case 3:
                        {
                            retBW = retBW * 1e8;
                            break;
                        }
                }
            }

            return retBW;
        }

        /// <summary>
        /// Get source for valid current probe.
        /// </summary>
        /// <param name="lpi">source info list</param>
        /// <returns>valid current probe sourcename</returns>
        public static SourceName GetSourceForValidCurrentProbe(List<ProbeInfo> lpi)
        {
            if (lpi != null)
            {
                foreach (ProbeInfo probeInfo in lpi)
                {
                    if (probeInfo != null)
                    {
                        // Returns the first channel whose probe is not at index 0 and whose units
                        // are exactly "a", which is taken as a current probe.
                        if (probeInfo.ProbeSelectedIndex > 0 && GetProbeUnitsForSourceIndex(probeInfo.ChannelIndex).ToLower().Equals("a"))
                        {
                            return GetSourceNameForIndex(probeInfo.ChannelIndex);
                        }
                    }
                }
            }
            return SourceName.Undefined;
        }

        /// <summary>
        /// Gets source for valid voltage probe
        /// </summary>
        /// <param name="lpi">source info list</param>
        /// <returns>valid current probe sourcename</returns>
        public static SourceName GetSourceForValidVoltageProbe(List<ProbeInfo> lpi)
        {
            if (lpi != null)
            {
                foreach (ProbeInfo probeInfo in lpi)
                {
                    if (probeInfo != null)
                    {
                        // Any units containing "v" count as voltage, and the first channel that
                        // matches is returned.
                        if (probeInfo.ProbeSelectedIndex > 0 && GetProbeUnitsForSourceIndex(probeInfo.ChannelIndex).ToLower().Contains("v"))
                        {
                            return GetSourceNameForIndex(probeInfo.ChannelIndex);
                        }
                    }
                }
            }

            return SourceName.Undefined;
        }

        /// <summary>
        /// Gets source name for index.
        /// </summary>
        /// <param name="sourceIndex">channel index</param>
        /// <returns>source name</returns>
        public static SourceName GetSourceNameForIndex(int sourceIndex)
        {
            switch (sourceIndex)
            {
                case 0: return SourceName.Ch1;
                case 1: return SourceName.Ch2;
                case 2: return SourceName.Ch3;
                case 3: return SourceName.Ch4;
                default:
                    return SourceName.Undefined;
            }
        }

        /// <summary>
        /// Gets source name from string.
        /// </summary>
        /// <param name="sourceName">source name in string</param>
        /// <returns>corresponding source name.</returns>
        public static SourceName GetSourceNameForString(string sourceName)
        {
            if (sourceName != null && !sourceName.Equals(string.Empty))
            {
                var nameLower = sourceName.ToLower();
                switch (nameLower)
                {
                    case "ch1": return SourceName.Ch1;
                    case "ch2": return SourceName.Ch2;
                    case "ch3": return SourceName.Ch3;
                    case "ch4": return SourceName.Ch4;
                }
            }

            return SourceName.Undefined;
        }

        /// <summary>
        /// Get No. of channels
        /// </summary>
        /// <returns>channel count</returns>
        public static int GetChannelsOnscope()
        {
            return (int)CISDBClient.ISDBParameter["hwAccount.Acq_numChannels"].dValue;
        }

        /// <summary>
        /// Gets channel index for string.
        /// </summary>
        /// <param name="sourceName">source name in string format</param>
        /// <returns>appropriate index</returns>
        public static int GetChannelIndexForString(string sourceName)
        {
            if (sourceName != null && !sourceName.Equals(string.Empty))
            {
                var nameLower = sourceName.ToLower();
                switch (nameLower)
                {
                    case "ch1": return 0;
                    case "ch2": return 1;
                    case "ch3": return 2;
                    case "ch4": return 3;
                    case "math1": return 4;
                    case "math2": return 5;
                    case "math3": return 6;
                    case "math4": return 7;
                    case "ref1": return 8;
                    case "ref2": return 9;
                    case "ref3": return 10;
                    case "ref4": return 11;
                }
            }
            // Unknown names and empty names both return 0, which is the same index as ch1.
            return 0;
        }
        
        /// <summary>
        /// Sets selected offset for channel.
        /// </summary>
        /// <param name="channelIndex">channel index</param>
        /// <param name="offset">selected offset to set</param>
        public static void SetOffSetToVoltageChannel(int channelIndex, double offset)
        {
            // The offset is applied only to channels whose probe units contain "v". Other channels
            // are left as they are.
            if (UtilityClass.GetProbeUnitsForSourceIndex(channelIndex).ToLower().Contains("v"))
            {
                SetOffsetForChannel(channelIndex, offset);
            }
        }

        /// <summary>
        /// Sets selected offset for channel.
        /// </summary>
        /// <param name="channelIndex">channel index</param>
        /// <param name="p_doffset">selected offset to set</param>
        public static void SetOffsetForChannel(int channelIndex, double p_doffset)
        {
            CISDBParameter parameter = CISDBClient.ISDBParameter["signalPathMgr.UIoffset"];
            parameter[channelIndex].SyncdValue = p_doffset;
        }
        
        /// <summary>
        /// Sets selected state for channel.
        /// </summary>
        /// <param name="channelIndex">channel index</param>
        /// <param name="p_strstate">selected state to set - ON/OFF</param>
        public static void ChannelSetSelectedState(int channelIndex, string p_strstate)
        {
            CISDBParameter parameter = CISDBClient.ISDBParameter["wfmMgr.state"];
            parameter[channelIndex].SyncStringValue = p_strstate;
        }

        /// <summary>
        /// Turn on channel scpecific way.
        /// </summary>
        /// <param name="channel">on channel no.</param>
        public static void TurnOnChannel(int channel)
        {
            UtilityClass.ChannelSetSelectedState(channel, "ON");
        }

        /// <summary>
        /// Turn off channel scpecific way.
        /// </summary>
        /// <param name="channel">off channel no.</param>
        public static void TurnOffChannel(int channel)
        {
            UtilityClass.ChannelSetSelectedState(channel, "OFF");
        }

        /// <summary>
        /// Turn off all channels specific way.
        /// </summary>
        public static void TurnOffAllChannels()
        {
            // Only the first four channel slots are turned off, whatever GetChannelsOnscope
            // reports.
            for (int iChNo = 0; iChNo < 4; iChNo++)
            {
                UtilityClass.ChannelSetSelectedState(iChNo, "OFF");
            }
        }
    }
}
