/*
 * Blanks the content of the element named play at construction and exposes that content as a
 * string through ButtonName, which reads it back with ToString.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
namespace WPFControls
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : System.Windows.Controls.UserControl
    {

        public UserControl1()
        {
            InitializeComponent();
            this.play.Content = "";
        }

        public String ButtonName { get { return this.play.Content.ToString(); } set { this.play.Content = value; } }
    }
}
