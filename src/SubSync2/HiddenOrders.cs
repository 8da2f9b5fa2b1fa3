/*
 * Keeps a list of order ids that is loaded from a text file in the assembly's folder, one id per
 * line, so that callers can test ids with HasId and add ids with Add. Save writes the whole list
 * back to that file, but only if Add has been called. If reading the file fails, the error is
 * logged and the list stays empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SubSync2
{
    /// <summary>
    /// Hidden orders, that are not displayed in order's tree
    /// </summary>
    public class HiddenOrders
    {
        private readonly string filePath;
        private List<long> hiddenIds;
        private bool hasNewHiddenRecords;

        public HiddenOrders()
        {
            filePath = System.IO.Path.Combine( SOLVONIX.EventLog.GetAssemblyDir(), App.Resources2.StringTable.GetHiddenOrdersFileName());
            hiddenIds = new List<long>();
            hasNewHiddenRecords = false;
            if (System.IO.File.Exists(filePath) == true)
            {
                try
                {
                    string[] allLines = System.IO.File.ReadAllLines(filePath);
                    foreach(string s in allLines)
                    {
                        // Empty lines are skipped here. A line holding only whitespace trims to
                        // "", so Convert throws and the empty catch drops that line.
                        if (s.Length > 0)
                        {
                            try
                            {
                                long id = System.Convert.ToInt64(s.Trim());
                                // Duplicate ids in the file are collapsed on load. For example,
                                // lines "5" and "5" give one entry.
                                if( hiddenIds.Contains(id)==false)
                                {
                                    hiddenIds.Add(id);
                                }//if( hid
                                
                            }
                            catch
                            {

                            }//catch
                        }//if( s

                    }//foreach( string s
                }
                catch (System.Exception ex)
                {
                    SOLVONIX.EventLog.Write(ex);
                }
            }
        }

        public void Add(long id)
        {
            hasNewHiddenRecords = true;
            // No duplicate check is made here, so adding the same id twice writes it twice on
            // Save. The next load collapses the repeats again.
            hiddenIds.Add(id);

        }//Add

        public bool HasId(long id)
        {
            return hiddenIds.Contains(id);
        }//HasId

        //save ids when new ones were added
        public void Save()
        {
            try
            {
                // The flag is never cleared, so every Save after the first Add rewrites the file.
                if(hasNewHiddenRecords == true)
                {
                    string[] allLines = hiddenIds.Select((id) => id.ToString()).ToArray();
                    System.IO.File.WriteAllLines(filePath, allLines);
                }
            }
            catch (System.Exception ex)
            {
                SOLVONIX.EventLog.Write(ex);
            }
        }//Save




    }//class
}//namespace 
