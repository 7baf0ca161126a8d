// Stand-in for the FlatControls library: the flat-looking editors the program's forms are built
// from. Each one is the Windows Forms control whose behaviour the callers expect (FormFiller casts
// them to TextBox, ListControl, CheckBox and RadioButton); the designers set FlatStyle and
// BorderStyle themselves, which the base controls already paint.
using System;
using System.Windows.Forms;

namespace FlatControls
{
    /// <summary>A push button; the forms set FlatStyle and handle Click.</summary>
    public class FlatButton : Button
    {
    }

    /// <summary>A text box; FormFiller reads and writes it as a TextBox ("textbox" controls).</summary>
    public class FlatTextBox : TextBox
    {
    }

    /// <summary>A combo box; FormFiller binds it as a ListControl ("combo" controls).</summary>
    public class FlatComboBox : ComboBox
    {
    }

    /// <summary>A check box; FormFiller reads it as a CheckBox ("checkbox" controls).</summary>
    public class FlatCheckBox : CheckBox
    {
    }

    /// <summary>A radio button; FormFiller reads it as a RadioButton ("radio" controls).</summary>
    public class FlatRadioButton : RadioButton
    {
    }
}
