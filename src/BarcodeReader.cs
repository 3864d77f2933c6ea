/*
 * Decodes a barcode from a bitmap with ZXing and returns its text as a host-registered filter.
 * Apply builds a luminance source from the bitmap, binarizes it with a hybrid binarizer and runs a
 * multi-format reader; any failure yields an empty string. Only Name and InputImageIndex are saved
 * and restored as XML attributes, so the other properties keep their defaults after loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Drawing;

namespace BarcodeReader
{
    public class BarcodeReader : TSInterfaces.IFilterCalculateObjectFromBitmap, IXmlSerializable
    {
        private string name = "BarcodeReader";
        private int inputImageIndex = -1;
        private string filterCalculateObjectFromBitmapCategory = "Barcode";
        private object help = "BarcodeReader";
        private string filterShortDescription = "Zxing BarcodeReader";

        [Browsable(false)]
        public string FilterShortDescription { get { return filterShortDescription; } set { filterShortDescription = value; } }

        [Browsable(true)]
        [Editor(typeof(LoadHelpTextEditor.LoadHelpTextEditor), typeof(UITypeEditor))]
        [Category("Help")]
        [Description("Describes the filter itself.")]
        public object Help { get { return help; } set { help = value; } }

        [Browsable(false)]
        public string Name { get { return name; } set { name = value; } }

        [Browsable(false)]
        public string FilterCalculateObjectFromBitmapCategory { get { return filterCalculateObjectFromBitmapCategory; } set { filterCalculateObjectFromBitmapCategory = value; } }

        [Description("Sets the InputImageIndex. -1 for previous Image, -2 for initial Image or the index of the desired Step.")]
        [Category("InputImages")]
        [Browsable(true)]
        public int InputImageIndex { get { return inputImageIndex; } set { inputImageIndex = value; } }
        private TSInterfaces.IFilterCalculateObjectFromBitmapHost host;


        [Browsable(false)]
        public TSInterfaces.IFilterCalculateObjectFromBitmapHost Host
        {
            get
            {
                return host;
            }

            set
            {
                host = value;
                // The setter calls Register on the new value unconditionally, so assigning null
                // throws after the field is cleared.
                host.Register(this);
            }
        }
        public Object Apply(Bitmap source)
        {

            // The hints stay empty, so no decoding options are passed to the reader.
            IDictionary<ZXing.DecodeHintType, object> hints = new Dictionary<ZXing.DecodeHintType, object>();

            ZXing.MultiFormatReader r = new ZXing.MultiFormatReader();


            // The source spans the whole bitmap, width by height.
            RGBLuminanceSource rawSource = new RGBLuminanceSource(source, source.Width, source.Height);
            ZXing.Binarizer binarizer = new ZXing.Common.HybridBinarizer(rawSource);
            ZXing.BinaryBitmap bBitmap = new ZXing.BinaryBitmap(binarizer);

            try
            {
                // Every exception here, including a failed decode, becomes an empty string, so
                // callers cannot tell "no barcode" from an error.
                return r.decode(bBitmap, hints).Text;
            }
            catch
            {
                return "";
            }
        }
        public System.Xml.Schema.XmlSchema GetSchema(){return null;}
        public void ReadXml(System.Xml.XmlReader reader)
        {
            reader.MoveToContent();
            Name = reader.GetAttribute("Name");
            // A missing attribute converts to 0, not the default -1, so index 0 is selected;
            // non-numeric text throws.
            InputImageIndex = Convert.ToInt32(reader.GetAttribute("InputImageIndex"));
            // Skip moves the reader past this element so the enclosing deserializer continues at
            // the next sibling.
            reader.Skip();
        }
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // No element is opened here; the attributes land on the wrapper element the caller
            // writes, where ReadXml later looks for them.
            writer.WriteAttributeString("Name", Name);
            writer.WriteAttributeString("InputImageIndex", InputImageIndex.ToString());
        }


    }
}
