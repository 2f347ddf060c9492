/*
 * Reads and writes activities and their tasks as XML: a root pomo element holding activity
 * elements with task children, all values kept as attributes. Load and Parse differ only in taking
 * a file path or an XML string, and both pass the parsed tree to LoadXmlElem, whose output Save
 * writes back in the same shape.
 */
using MiniPomo.Properties;
using System.Collections.Generic;
using System.Xml.Linq;

namespace MiniPomo
{
    class TodoStorage
    {
        public static List<PomoActivity> Load(string fname)
        {
            XElement filedb = XElement.Load(fname);
            return LoadXmlElem(filedb);
        }

        public static List<PomoActivity> Parse(string xmldump)
        {
            XElement filedb = XElement.Parse(xmldump);
            return LoadXmlElem(filedb);
        }

        public static List<PomoActivity> LoadXmlElem(XElement filedb)
        {
            List<PomoActivity> todolist = new List<PomoActivity>();
            // Descendants finds activity elements at any depth, while tasks are read only as
            // direct children of their activity.
            foreach (var activity in filedb.Descendants("activity"))
            {
                string name = (string)activity.Attribute("name");
                string uid = (string)activity.Attribute("uid");

                // A missing tracked, pomodone, pomolen or selected attribute makes the explicit
                // conversion throw, whereas a missing string attribute becomes null.
                bool tracked = (bool)activity.Attribute("tracked");
                PomoActivity todo = PomoActivity.ConstructTodo(name, uid, tracked);

                foreach (var task in activity.Elements("task"))
                {
                    // Arguments go in this order: name, done count, length, selected, priority,
                    // date, uid.
                    todo.AddTaskFromXmlFile(
                        (string)task.Attribute("name"),
                        (int)task.Attribute("pomodone"),
                        (int)task.Attribute("pomolen"),
                        (bool)task.Attribute("selected"),
                        (string)task.Attribute("priority"),
                        (string)task.Attribute("date"),
                        (string)task.Attribute("uid")
                        );
                }
                todolist.Add(todo);
            }
            return todolist;
        }

        public static void Save(List<PomoActivity> todo, string outputfname)
        {
            XElement filedb = new XElement("pomo");
            foreach (var activity in todo)
            {
                var xactivity = new XElement("activity");
                xactivity.SetAttributeValue("name", activity.ActivityName);
                xactivity.SetAttributeValue("uid", activity.Uid.ToString());
                // SetAttributeValue writes booleans as true or false, which the bool casts in
                // LoadXmlElem read back; a null value removes the attribute instead of writing it.
                xactivity.SetAttributeValue("tracked", activity.Tracked);

                foreach (var task in activity.TaskLists)
                {
                    var xtask = new XElement("task");
                    xtask.SetAttributeValue("name", task.TaskName);
                    xtask.SetAttributeValue("pomolen", task.PomoLen);
                    xtask.SetAttributeValue("pomodone", task.PomoDone);
                    xtask.SetAttributeValue("uid", task.Uid.ToString());
                    xtask.SetAttributeValue("selected", task.Selected);
                    xtask.SetAttributeValue("date", task.CreateTime);
                    xtask.SetAttributeValue("priority", task.Priority);
                    xactivity.Add(xtask);
                }

                filedb.Add(xactivity);
            }

            XDocument savedb = new XDocument(filedb);
            // Overwrites any existing file at outputfname.
            savedb.Save(outputfname);
        }
    }
}
