/*
 * Exposes the combo box's protected DataManager, the CurrencyManager of its bound list, to code in
 * the same assembly.
 */
using System.Windows.Forms;

namespace SOLNOVO
{
    class DataGridComboBox : ComboBox
    {
        internal DataGridComboBox()
            : base()
        {            
        }
        internal CurrencyManager ComboBoxCurrencyManager
        {
            get { return (this.DataManager); }
        }        
    }    
}
