// Stand-in for Microsoft.Expression.Interactions.dll (Blend SDK), which no package registry
// serves: ControlStoryboardAction plays or stops its storyboard on the element that raised the
// trigger's event.
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Markup;
using System.Windows.Media.Animation;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactions", "Microsoft.Expression.Interactivity.Media")]

namespace Microsoft.Expression.Interactivity.Media
{
    public enum ControlStoryboardOption
    {
        Play,
        Stop
    }

    public class ControlStoryboardAction : System.Windows.Interactivity.TriggerAction
    {
        public Storyboard Storyboard { get; set; }
        public ControlStoryboardOption ControlStoryboardOption { get; set; }

        public override void Invoke(object associatedObject)
        {
            var element = associatedObject as FrameworkElement;
            if (Storyboard == null || element == null)
                return;
            if (ControlStoryboardOption == ControlStoryboardOption.Play)
                Storyboard.Begin(element, true);
            else
                Storyboard.Stop(element);
        }
    }
}
