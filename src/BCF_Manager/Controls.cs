// Small WinForms controls the dialogs name: a flat button, and a combo box that draws each
// item's image before its text.
using System.Drawing;
using System.Windows.Forms;

namespace FlatButtonControls
{
    public class FlatButton : Button
    {
    }
}

namespace SelectionItems
{
    /// <summary>
    /// How far a label is applied over the chosen issues.
    /// </summary>
    public enum SelectionState
    {
        SelectedNone,
        SelectedAll,
        SelectedMixed
    }

    public class ComboBoxItem
    {
        public ComboBoxItem(string text, int index, Image image)
        {
            Text = text;
            Index = index;
            Image = image;
        }

        public string Text { get; }
        public int Index { get; }
        public Image Image { get; }

        public override string ToString() => Text;
    }
}

namespace BCF_Manager
{
    public class ImagedComboBox : ComboBox
    {
        public ImagedComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public Control.ControlCollection CreateControlsInstancePublic() => CreateControlsInstance();

        public void SetItemheight(int height) => ItemHeight = height;

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                object item = Items[e.Index];
                Image image = (item as SelectionItems.ComboBoxItem)?.Image;
                int x = e.Bounds.Left;
                if (image != null)
                {
                    e.Graphics.DrawImage(image, x, e.Bounds.Top, e.Bounds.Height, e.Bounds.Height);
                    x += e.Bounds.Height + 2;
                }
                TextRenderer.DrawText(e.Graphics, GetItemText(item), e.Font, new Point(x, e.Bounds.Top), e.ForeColor);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
