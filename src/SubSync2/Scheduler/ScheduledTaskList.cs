/*
 * Saves a list of scheduled tasks to a file next to the assembly, as JSON or XML, and loads it
 * back. Saving in one format deletes the other format's file, so at most one saved copy stays.
 * Loading reads the JSON file if it exists, otherwise the .sub2 file. If neither exists, it falls
 * back to an embedded default resource. The parser is chosen by looking for an XML declaration in
 * the text, not by the file's extension.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace SubSync2.Scheduler
{
    public class ScheduledTaskList
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<ScheduledTask> _taskList;

        public List<ScheduledTask> TaskList
        {
            get { return _taskList; }
            set { _taskList = value; }
        }

        public ScheduledTaskList()
        {
            TaskList = new List<ScheduledTask>();
        }

        public void Add(ScheduledTask task)
        {
            TaskList.Add(task);
        }

        public void Serialize(SerializedFileFormat format = SerializedFileFormat.JSON)
        {
            // Auto only makes sense when a file is being found for reading, so saving treats it as
            // JSON.
            if (format == SerializedFileFormat.Auto)
                format = SerializedFileFormat.JSON;

            if (format == SerializedFileFormat.JSON)
            {
                SerializeJSON();
            }
            else if (format == SerializedFileFormat.XML)
            {
                SerializeXML();
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(format));
            }
        }

        private void SerializeXML()
        {
            var fileName = GetSerializationFileName(SerializedFileFormat.XML);
            using (StringWriter textWriter = new StringWriter())
            {
                // The serializer is built from the runtime type, so a derived instance writes its
                // own members too.
                XmlSerializer xmlSerializer = new XmlSerializer(GetType());
                xmlSerializer.Serialize(textWriter, this);
                File.WriteAllText(fileName, textWriter.ToString());
            }
            // This deletion matters: the Auto lookup prefers the JSON file, so a leftover JSON
            // file would be loaded instead of the XML just written.
            var oldFilename = GetSerializationFileName(SerializedFileFormat.JSON);
            if (File.Exists(oldFilename))
            {
                File.Delete(oldFilename);
            }
        }

        private void SerializeJSON()
        {
            var fileName = GetSerializationFileName(SerializedFileFormat.JSON);
            var json = JsonConvert.SerializeObject(this);
            File.WriteAllText(fileName, json);
            // This removes a leftover XML file. Loading would prefer the JSON file anyway, but
            // deleting it keeps a single saved copy.
            var oldFilename = GetSerializationFileName(SerializedFileFormat.XML);
            if (File.Exists(oldFilename))
            {
                File.Delete(oldFilename);
            }
        }

        public static ScheduledTaskList Deserialize()
        {
            string deserializationFilename = GetSerializationFileName();
            // The embedded default is decoded as UTF-8 and is only replaced when a saved file
            // exists.
            string taskListContents = Encoding.UTF8.GetString(Properties.Resources.defaultScheduledTasks);
            if (File.Exists(deserializationFilename))
            {
                taskListContents = File.ReadAllText(deserializationFilename)?.Trim();
            }

            // The text is treated as XML if "<?xml" appears anywhere in it, in any case. For
            // example, a .sub2 file that holds JSON goes to the JSON parser. If the contents are
            // null, the lifted comparison is false, so they also go to JSON.
            if (taskListContents?.IndexOf("<?xml", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                return DeserializeXML(taskListContents);
            }
            else
            {
                return DeserializeJSON(taskListContents);
            }
        }

        private static ScheduledTaskList DeserializeXML(string taskListContents)
        {
            using (StringReader textReader = new StringReader(taskListContents))
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(ScheduledTaskList));
                var result = xmlSerializer.Deserialize(textReader);
                textReader.Close();
                // The as cast yields null rather than throwing if the result is not a
                // ScheduledTaskList.
                return result as ScheduledTaskList;
            }
        }

        private static ScheduledTaskList DeserializeJSON(string taskListContents)
        {
            return JsonConvert.DeserializeObject<ScheduledTaskList>(taskListContents);
        }

        private static string GetSerializationFileName(SerializedFileFormat format = SerializedFileFormat.Auto)
        {
            var fileNameJson = Path.Combine(SOLVONIX.Helper.GetAssemblyDir(), "scheduledTasksList.json");
            var fileNameXml = Path.Combine(SOLVONIX.Helper.GetAssemblyDir(), "scheduledTasksList.sub2");

            // When both files exist, Auto returns the JSON path, so JSON always wins on load.
            if (format == SerializedFileFormat.Auto)
            {
                if (File.Exists(fileNameJson))
                {
                    return fileNameJson;
                }
                else
                {
                    return fileNameXml;
                }
            }
            else if (format == SerializedFileFormat.JSON)
            {
                return fileNameJson;
            }
            else if (format == SerializedFileFormat.XML)
            {
                return fileNameXml;
            }
            else
            {
                // Only a value cast from an integer outside the enum reaches this branch.
                throw new ArgumentOutOfRangeException(nameof(format));
            }
        }

        public enum SerializedFileFormat
        {
            Auto,
            XML,
            JSON
        }
    }
}
