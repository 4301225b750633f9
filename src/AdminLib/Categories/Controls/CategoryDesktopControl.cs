/* Admin - Categories: the categories table in the shared grid desktop. */
namespace AdminLib.Categories.Controls
{
    public class CategoryDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl
    {
        public CategoryDesktopControl() : base("categories") { }
    }
}
