/*
 * Two WPF template selectors choose a DataTemplate for each item by reading a property, named by
 * PropertyToEvaluate, through reflection. MyTemplateSelector compares that property's string form
 * with PropertyValueForUp and returns UpTemplate on a match or DownTemplate otherwise.
 * MyTemplateSelectorForEntry reads the property as an int and maps it to NormalTemplate,
 * UpTemplate or NewTemplate by EntryType. Both selectors need their properties set before
 * SelectTemplate runs.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using MiniPomo.Source.DataStructure;
using MiniPomo.Source.UtilsAndLog;

namespace MiniPomo
{
    public class MyTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DownTemplate { get; set; }
        public DataTemplate UpTemplate { get; set; }
        public string PropertyToEvaluate { get; set; }
        public string PropertyValueForUp { get; set; }

        /// <summary>
        /// A non-DayAndScore item throws InvalidCastException here, while a null item skips the
        /// check and gets DownTemplate.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var target = (DayAndScore) item;
            if (target != null)
            {
                var itemType = target.GetType();
                var pinfo = itemType.GetProperty(PropertyToEvaluate);
                // The comparison is exact and case-sensitive on ToString(), so a bool property
                // yields "True" and needs PropertyValueForUp set to "True".
                if (pinfo.GetValue(target, null).ToString() == PropertyValueForUp)
                {
                    return UpTemplate;
                }
            }
            return DownTemplate;
        }
    }

    public class MyTemplateSelectorForEntry : DataTemplateSelector
    {
        public DataTemplate NormalTemplate { get; set; }
        public DataTemplate UpTemplate { get; set; }
        public DataTemplate NewTemplate { get; set; }
        public string PropertyToEvaluate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var target = (TreeSpewData) item;
            if (target != null)
            {
                var itemType = target.GetType();
                var pinfo = itemType.GetProperty(PropertyToEvaluate);
                // The property value must unbox to int, so a null or differently typed value
                // throws here.
                int celltype = (int) pinfo.GetValue(target, null);
                // Writes a WARN log entry on every template selection.
                Evilog.L(Properties.Resources.resMyTemplateSelector_cs0_DataTemplate_EntryType_is_ + celltype, Evilog.WARN);
                if (celltype == (int) EntryType.NORMAL)
                {
                    return NormalTemplate;
                }
                if (celltype == (int) EntryType.UP)
                {
                    return UpTemplate;
                }
            }
            // Any value other than NORMAL or UP, and a null item, falls through to NewTemplate.
            return NewTemplate;
        }
    }
}
