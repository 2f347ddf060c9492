// http://stackoverflow.com/questions/502320/deep-cloning-objects
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using System.Windows.Media;

namespace MiniPomo
{
  /// <summary>
  /// Extension helpers: a deep copy made by a binary serialization round trip, and a recursive
  /// visual-tree search.
  /// </summary>
  public static class ExtensionMethods
  {
    // Deep clone
    public static T DeepClone<T>(this T a)
    {
      using (MemoryStream stream = new MemoryStream())
      {
        BinaryFormatter formatter = new BinaryFormatter();
        // Writes the whole object graph reachable from a, so every object in it must be
        // serializable or this throws.
        formatter.Serialize(stream, a);
        // Rewind so Deserialize reads from the start of what was just written rather than from the
        // end.
        stream.Position = 0;
        return (T)formatter.Deserialize(stream);
      }
    }

    // Every descendant of type T in the visual tree, depth first
    public static IEnumerable<T> GetChildrenByType<T>(this DependencyObject o) where T : DependencyObject
    {
      for (var i = 0; i < VisualTreeHelper.GetChildrenCount(o); i++)
      {
        var child = VisualTreeHelper.GetChild(o, i);
        if (child is T found)
          yield return found;
        // Recurse into every child, matched or not, so a match's own descendants follow it in
        // pre-order.
        foreach (var grandchild in child.GetChildrenByType<T>())
          yield return grandchild;
      }
    }
  }
}
