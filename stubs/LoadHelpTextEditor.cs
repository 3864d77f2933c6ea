// Stand-in for the host program's help-text editor, which can't be had.
namespace LoadHelpTextEditor
{
    public class LoadHelpTextEditor : System.Drawing.Design.UITypeEditor
    {
    }
}
