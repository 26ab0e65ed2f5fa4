/*
 * Helpers over contexts: one reads a typed value with a fallback, the other renders a context tree
 * as indented, JSON-like text for debugging by walking its keys and recursing into nested
 * contexts.
 */
namespace Lib.Engine.GameData {
  public static class ContextUtils {
    /// <summary>
    /// The int under the key, or orElse where the key is missing.
    /// </summary>
    public static int GetValueOrElse(this Context context, string key, int orElse) {
      int value;
      // orElse also comes back when TryGetValue reports false for a present key, such as a list
      // entry that doesn't parse as an int.
      return context.TryGetValue(key, out value) ? value : orElse;
    }

    /// <summary>
    /// The string under the key, or orElse where the key is missing.
    /// </summary>
    public static string GetValueOrElse(this Context context, string key, string orElse) {
      string value;
      return context.TryGetValue(key, out value) ? value : orElse;
    }

    public static System.Text.StringBuilder GetDebugString(
      IContext context,
      System.Text.StringBuilder builder = null,
      string tab = "\t",
      string startTab = ""
    ) {
      // Nested calls pass the same builder, so the whole tree lands in one buffer.
      builder = builder == null ? (new System.Text.StringBuilder()) : builder;
      var tabToUse = startTab + tab;
      builder.Append(startTab).Append("{\n");
      foreach (var k in context.Keys) {
        var v = context.GetRawValue(k);
        if (v is IContext) {
          builder.Append(tabToUse).Append('"').Append(k).Append("\":\n");
          GetDebugString((IContext)v, builder, tab, tabToUse);
        } else if (v != null) {
          builder.Append(tabToUse).Append('"').Append(k);
          // Ints and bools print bare and floats with four decimals, e.g. 1.5 as 1.5000; anything
          // else is quoted as its ToString text.
          if (v is int || v is bool) {
            builder.Append("\": ").Append(v).Append(",\n");
          } else if(v is float) {
            builder.Append("\": ").Append(((float)v).ToString("0.0000")).Append(",\n");
          } else {
            builder.Append("\": \"").Append(v).Append("\",\n");
          }
        }
      }
      builder.Append(startTab).Append("},\n");
      return builder;
    }
  }
}
