/*
 * Wraps MessageBox.Show so callers show text, caption, buttons and icon through one static method
 * and get the pressed button back.
 */
using System.Windows.Forms;

namespace ZENLEREX.Win.Common
{
    /// <summary>
    /// 消息窗口
    /// </summary>
    public class MessageWindow
    {
        /// <summary>
        /// 显示消息
        /// </summary>
        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon)
        {
            return MessageBox.Show(Text, Caption, Buttons, Icon);
        }
    }
}
