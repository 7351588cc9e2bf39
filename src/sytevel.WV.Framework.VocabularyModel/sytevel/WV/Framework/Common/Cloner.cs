namespace sytevel.WV.Framework.Common
{
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;

    /// <summary>
    /// Deep copies of [Serializable] objects, made by a round trip through binary serialization.
    /// </summary>
    public static class Cloner
    {
        public static T Clone<T>(T source)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
