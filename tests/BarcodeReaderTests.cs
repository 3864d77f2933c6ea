/*
 * Tests for the BarcodeReader filter: decoding a generated QR code, the empty result on a blank
 * bitmap, registration with the host when Host is set, XML round trips of its settings alone and
 * in an array, and which properties a property grid shows. The test class itself acts as the host,
 * keeping whatever filter registers with it so a test can apply that filter.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Xml.Serialization;
using Xunit;

public class BarcodeReaderTests : TSInterfaces.IFilterCalculateObjectFromBitmapHost
{
    /// <summary>
    /// Set only by Register, so it stays null until a filter's Host is assigned to this instance.
    /// </summary>
    TSInterfaces.IFilterCalculateObjectFromBitmap registered;

    void TSInterfaces.IFilterCalculateObjectFromBitmapHost.Register(TSInterfaces.IFilterCalculateObjectFromBitmap filter) { registered = filter; }

    /// <summary>
    /// Gives Apply a known input: ZXing's writer draws a QR code whose decoded text should equal
    /// text.
    /// </summary>
    static Bitmap QrCode(string text)
    {
        return new ZXing.BarcodeWriter { Format = ZXing.BarcodeFormat.QR_CODE }.Write(text);
    }

    [Fact]
    public void ApplyReadsABarcodeAndGivesEmptyTextWithoutOne()
    {
        BarcodeReader.BarcodeReader filter = new BarcodeReader.BarcodeReader();
        Assert.Equal("hello", filter.Apply(QrCode("hello")));
        // A new blank bitmap holds no barcode, and Apply is expected to return an empty string for
        // it rather than null.
        Assert.Equal("", filter.Apply(new Bitmap(100, 100)));
    }

    [Fact]
    public void HostAssignmentRegistersTheFilterForTheHostToApply()
    {
        BarcodeReader.BarcodeReader filter = new BarcodeReader.BarcodeReader();
        filter.Host = this;
        // Assigning Host is the only call made, so the setter itself must pass the filter to
        // Register.
        Assert.Same(filter, registered);
        Assert.Equal("hi", registered.Apply(QrCode("hi")));
    }

    [Fact]
    public void SettingsSurviveAnXmlRoundTrip()
    {
        XmlSerializer serializer = new XmlSerializer(typeof(BarcodeReader.BarcodeReader));
        StringWriter xml = new StringWriter();
        serializer.Serialize(xml, new BarcodeReader.BarcodeReader { Name = "front", InputImageIndex = 3 });
        BarcodeReader.BarcodeReader loaded = (BarcodeReader.BarcodeReader)serializer.Deserialize(new StringReader(xml.ToString()));
        Assert.Equal("front", loaded.Name);
        Assert.Equal(3, loaded.InputImageIndex);

        // The array round trip checks that several filters keep their order and their own names.
        XmlSerializer listSerializer = new XmlSerializer(typeof(BarcodeReader.BarcodeReader[]));
        xml = new StringWriter();
        listSerializer.Serialize(xml, new[] { new BarcodeReader.BarcodeReader { Name = "a" }, new BarcodeReader.BarcodeReader { Name = "b" } });
        BarcodeReader.BarcodeReader[] list = (BarcodeReader.BarcodeReader[])listSerializer.Deserialize(new StringReader(xml.ToString()));
        Assert.Equal(new[] { "a", "b" }, System.Array.ConvertAll(list, f => f.Name));
    }

    [Fact]
    public void PropertyGridShowsInputImageIndexAndHelpOnly()
    {
        // Filtering by BrowsableAttribute.Yes leaves only what a grid would show, so Name, though
        // serialized, must be hidden.
        PropertyDescriptorCollection shown = TypeDescriptor.GetProperties(new BarcodeReader.BarcodeReader(), new[] { BrowsableAttribute.Yes });
        Assert.Equal(2, shown.Count);
        Assert.Equal("InputImages", shown["InputImageIndex"].Category);
        Assert.Equal("Help", shown["Help"].Category);
        Assert.IsType<LoadHelpTextEditor.LoadHelpTextEditor>(shown["Help"].GetEditor(typeof(UITypeEditor)));
    }
}
