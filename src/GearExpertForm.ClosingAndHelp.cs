/*
 * Adds behaviour to the form: closing needs no cleanup, and a help menu item opens a help video
 * address and shows any failure in a message box.
 */
using System;
using System.Windows.Forms;

namespace Interop.Office.Core
{
    partial class GearExpertForm
    {      

        #region - 窗口关闭函数 -

        /// <summary>
        /// 窗口关闭时的函数
        /// </summary>
        private void GearExpertForm_FormClosing(Object sender, FormClosingEventArgs e)
        {
            
        }

        #endregion - 窗口关闭函数 -


        #region - 菜单选项 -

        /// <summary>
        /// 视频帮助
        /// </summary>
        private void 帮助视频ToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            //打开帮助链接
             string link = "http://help.example/#/videoDetail/431/3";
            try
            {
                // The returned Process can be null when no new process starts, which using
                // accepts; it is disposed at once since nothing else uses it.
                using (System.Diagnostics.Process.Start(link))
                {
                }
            }
            catch (Exception ex)
            {
                // A failure to open the address is reported instead of escaping the click handler.
                MessageBox.Show("错误：" + ex.Message);
            }
        }

        #endregion - 菜单选项 -


    }
}
