/*
 * Builds a user control; its constructor only loads the companion markup's content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Util;

namespace SimDb_BELTALOR
{
    /// <summary>
    /// UserControl1.xaml 的交互逻辑
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        public UserControl1()
        {
            InitializeComponent();
        }
    }
}
