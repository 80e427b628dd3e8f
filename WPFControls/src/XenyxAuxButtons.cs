/*
 * Exposes the radio buttons named _ch12, _ch34, _ch56, _ch78 and _master in the XAML as read-only
 * properties, so a host can check them, read their state or handle their events; the class adds no
 * logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
namespace WPFControls
{
    /// <summary>
    /// Interaction logic for XenyxAuxButtons.xaml
    /// </summary>
    public partial class XenyxAuxButtons : UserControl
    {
        public XenyxAuxButtons()
        {
            InitializeComponent();
        }

        public RadioButton Ch12
        {
            get { return this._ch12; }
        }

        public RadioButton Ch34
        {
            get { return this._ch34; }
        }

        public RadioButton Ch56
        {
            get { return this._ch56; }
        }

        public RadioButton Ch78
        {
            get { return this._ch78; }
        }

        public RadioButton Master
        {
            get { return this._master; }
        }
    }
}
