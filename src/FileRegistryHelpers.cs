/*
 * Shared static helpers for saving objects as XML files, reading and writing registry values, and
 * app-wide constants such as the Data folder next to the executable.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.IO;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using Microsoft.Win32;

namespace DevServerApp {
  static class FileRegistryHelpers {
    public static string nl = Environment.NewLine;
    public static Color BGR_COLOR = Color.FromArgb(188, 193, 207);
    public static string DataDir = Path.Combine(Application.StartupPath, "Data");

    public const string
      reg_root = @"SOFTWARE\Normevio\MiriTia",
      data_path = "data_path";

    /// <summary>
    /// The serializer uses the runtime type of o, so a derived object keeps its own members; append
    /// is false, so any existing file is overwritten, and the finally block closes the writer even
    /// if serialization throws.
    /// </summary>
    public static void Serialize(string xmlFile, object o) {
      var serializer = new XmlSerializer(o.GetType());
      StreamWriter writer = null;
      try {
        writer = new StreamWriter(xmlFile, false);
        serializer.Serialize(writer, o);
      } finally {
        if (writer != null) writer.Close();
      }
    }

    /// <summary>
    /// Errors from a missing file or bad XML reach the caller; only the stream is closed.
    /// </summary>
    public static object Deserialize(string xmlFile, Type t) {
      Stream reader = null;
      object o = null;
      try {
        var serializer = new XmlSerializer(t);
        reader = new BufferedStream(new FileStream(xmlFile, FileMode.Open));
        o = serializer.Deserialize(reader);
      } finally {
        if (reader != null) reader.Close();
      }
      return o;
    }

    /// <summary>
    /// CreateSubKey opens the path or creates every missing level, so the key need not exist
    /// beforehand.
    /// </summary>
    public static void WriteRegistry(RegistryKey root_key, string path, string value_name, object value, RegistryValueKind kind) {
      using (var key = root_key.CreateSubKey(path))
        key.SetValue(value_name, value, kind);
    }

    /// <summary>
    /// Yields null when the key or value is absent or any exception occurs.
    /// </summary>
    public static object ReadRegistry(RegistryKey root_key, string path, string value) {
      try {
        using (var key = root_key.OpenSubKey(path))
          if (key != null) return key.GetValue(value);
      } catch { }
      return null;
    }
  }
}
