using System;
using System.Drawing;
using System.Windows.Forms;

namespace Admin_pedidos.Core.ViewsControllers
{
    class IconComboBox : ComboBox
    {
        public IconComboBox()
        {
            // Configuramos el ComboBox para que pueda ser personalizado
            DrawMode = DrawMode.OwnerDrawFixed;
            // The list style blocks typed text, so every shown item comes from Items.
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);

            // Index -1 is drawn when nothing is selected, for example on an empty box.
            if (e.Index < 0)
                return;

            // Obtenemos el item actual (el item personalizado con icono)
            var item = Items[e.Index] as IIconComboBoxItem;

            // Items that do not implement IIconComboBoxItem draw nothing, not even their
            // background.
            if (item != null)
            {
                // Dibujamos el fondo de acuerdo a si el item está seleccionado o no
                e.DrawBackground();
                e.DrawFocusRectangle();

                // Dibujar el icono
                if (item.Icon != null)
                {
                    // The icon is always scaled to 16x16, and the text starts 2 pixels after it,
                    // at 18.
                    e.Graphics.DrawImage(item.Icon, e.Bounds.Left, e.Bounds.Top, 16, 16); // Tamaño del icono
                }

                // Dibujar el texto del item a la derecha del icono
                e.Graphics.DrawString(item.DisplayName, e.Font, new SolidBrush(e.ForeColor), e.Bounds.Left + 18, e.Bounds.Top); // Ajustamos la posición del texto
            }
        }
    }
}
