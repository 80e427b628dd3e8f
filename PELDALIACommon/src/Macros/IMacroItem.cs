/*
 * Declares what a macro step exposes, namely a title, origin type, type text and controls, all
 * hidden from property grids, plus two object-array delegates.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PELDALIA.Common.Macros
{
	public interface IMacroItem
	{
		[Browsable(false)]
		string Title { get; set; }
		[Browsable(false)]
		Type Origin { get; }
		[Browsable(false)]
		string Type { get; }
		[Browsable(false)]
		Control[] Controls { get; }
	}

	public delegate object ObjectArgsMethod(object[] args);
	public delegate void VoidArgsMethod(object[] args);
}
