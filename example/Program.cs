/*
 * Runs a barcode filter from the command line: the first argument is an XML settings file, loaded
 * if present and rewritten afterwards, and each later argument is an image whose Apply result is
 * printed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

// Does the host program's part: loads the filter's settings, lets it register, applies it to each image and saves the settings.
class Program : TSInterfaces.IFilterCalculateObjectFromBitmapHost
{
    /// <summary>
    /// Set only through Register, and the loop in Main needs it non-null.
    /// </summary>
    TSInterfaces.IFilterCalculateObjectFromBitmap filter;

    public void Register(TSInterfaces.IFilterCalculateObjectFromBitmap filter) { this.filter = filter; }

    static void Main(string[] args)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(BarcodeReader.BarcodeReader));
        BarcodeReader.BarcodeReader reader = new BarcodeReader.BarcodeReader();
        if (File.Exists(args[0]))
            using (FileStream file = File.OpenRead(args[0]))
                reader = (BarcodeReader.BarcodeReader)serializer.Deserialize(file);
        Program host = new Program();
        reader.Host = host;
        for (int i = 1; i < args.Length; i++)
            using (Bitmap image = new Bitmap(args[i]))
                Console.WriteLine(args[i] + ": " + host.filter.Apply(image));
        // Creates the settings file on a first run when none exists.
        using (FileStream file = File.Create(args[0]))
            serializer.Serialize(file, reader);
    }
}
