/*
 * Reads an XML file of probe names and delay values into parallel lists and a synchronized
 * Hashtable that maps each name to its delay. getaHashTable runs ReadXmlfunction and returns the
 * table, while getprobes and getdelays return the lists filled by an earlier read. No method
 * clears the lists or the table, so each further read appends to them.
 */
using System;
using System.Xml; 
using System.Collections;
using System.Collections.Generic;


namespace Autodeskew
{
    class ReadProbesXmlFile
    {



        

        List<string> Rawlist = new List<string>();

        List<string> Probelist = new List<string>();

        List<double> delaylist = new List<double>();
        Hashtable aHashTable = Hashtable.Synchronized(new Hashtable());

        public void ReadXmlfunction(string filepath)
        {
            
            XmlTextReader textReader = new XmlTextReader(filepath);
            textReader.XmlResolver = null;
                try
                {
                    //Read the Xml file and store the probenames and delays in list

                    while (textReader.Read())
                    {
                        textReader.MoveToElement();

                        textReader.ReadString();
                        Rawlist.Add(textReader.ReadString());
                    }

                    for (int i = 0; i < Rawlist.Count - 1; i = i + 1)
                    {
                        try
                        {
                            delaylist.Add(Convert.ToDouble(Rawlist[i + 1]));
                            Probelist.Add(Rawlist[i]);
                            i = i + 1;
                            aHashTable[Probelist[i / 2]] = delaylist[i / 2];
                        }

                        catch (Exception)
                        {
                        }

                    }

                }
                catch (Exception)
                {
                      //Exception thrown when the Probe_Delays.xml file is edited
                      Console.WriteLine("Probe_Delays.xml file is been edited ");
                }
                finally
                {
                    textReader.Close();
                }
        }


        public List<string> getprobes()
        {
            return Probelist;
        }

        public List<double> getdelays()
        {

            return delaylist;
        }

        public Hashtable getaHashTable(string xmlfilepath)
        {
            ReadXmlfunction(xmlfilepath);
            return aHashTable;
        }

    }

}
