/*
 * Abstract user control whose subclasses expose their edited configuration through Settings.
 */
using System;
using System.Windows.Forms;

namespace PELDALIA.Common.Utils
{
    public abstract class AConfigControl : UserControl
    {
        public abstract Object Settings
        {
            get;
            set;
        }
    }
}
