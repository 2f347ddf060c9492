// Stand-in for System.Windows.Interactivity.dll (Blend SDK), which no package registry serves:
// Interaction.Triggers with EventTrigger, whose actions run when the named event of the element
// is raised.
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactivity", "System.Windows.Interactivity")]

namespace System.Windows.Interactivity
{
    public static class Interaction
    {
        private static readonly DependencyProperty TriggersProperty = DependencyProperty.RegisterAttached(
            "ShadowTriggers", typeof(TriggerCollection), typeof(Interaction), new PropertyMetadata(null));

        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            var triggers = (TriggerCollection)obj.GetValue(TriggersProperty);
            if (triggers == null)
            {
                triggers = new TriggerCollection(obj);
                obj.SetValue(TriggersProperty, triggers);
            }
            return triggers;
        }
    }

    public class TriggerCollection : Collection<TriggerBase>
    {
        private readonly DependencyObject _owner;

        public TriggerCollection(DependencyObject owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Removal is not overridden, so a removed trigger keeps firing; Blend detaches it.
        /// </summary>
        protected override void InsertItem(int index, TriggerBase item)
        {
            base.InsertItem(index, item);
            item.Attach(_owner);
        }
    }

    public abstract class TriggerAction
    {
        public abstract void Invoke(object associatedObject);
    }

    [ContentProperty("Actions")]
    public abstract class TriggerBase
    {
        public Collection<TriggerAction> Actions { get; } = new Collection<TriggerAction>();

        public abstract void Attach(DependencyObject associatedObject);

        protected void InvokeActions(object associatedObject)
        {
            foreach (var action in Actions)
                action.Invoke(associatedObject);
        }
    }

    public class EventTrigger : TriggerBase
    {
        /// <summary>
        /// Left unset, this is null and Attach fails, whereas Blend's EventTrigger falls back to
        /// Loaded.
        /// </summary>
        public string EventName { get; set; }

        public override void Attach(DependencyObject associatedObject)
        {
            var eventInfo = associatedObject.GetType().GetEvent(EventName);
            if (eventInfo == null)
                throw new ArgumentException("No event " + EventName + " on " + associatedObject.GetType().Name);
            var handler = typeof(EventTrigger).GetMethod(nameof(OnEvent), BindingFlags.Instance | BindingFlags.NonPublic);
            eventInfo.AddEventHandler(associatedObject, Delegate.CreateDelegate(eventInfo.EventHandlerType, this, handler));
        }

        private void OnEvent(object sender, EventArgs e)
        {
            InvokeActions(sender);
        }
    }
}
