/*
 * Validation and event handling for the Prikaz form: rules that show or hide controls, a
 * pre-confirmation check, and buttons that open modal dialogs and then reload data. Most handlers
 * follow one pattern: note the current combo value or focused grid row, open a dialog, then
 * re-read data through Sql or _filler and restore the earlier selection. The country buttons and
 * buttonMista_Click all end in CheckZeme, which recomputes cptyp from the database and calls
 * ApplyRules. The values in cptyp and cpstav are shared state that RulesForZaokrohleni,
 * ChecksForOk and RefreshZalohy branch on.
 */
using System;
using System.Windows.Forms;
using SG2005;
using static SOLNOVO.Execution;
using System.Data.SqlClient;

namespace SOLNOVO.CP
{
	public partial class Prikaz : System.Windows.Forms.Form
	{
        private void RulesForZaokrohleni()
        {
            // panelPK is hidden only while radioButton1 is checked and shown for any other choice.
            if (radioButton1.Checked)
            {
                panelPK.Visible = false;                
            }
            else
            {
                panelPK.Visible = true;
            }
            if (cptyp.Text.Equals("0") && cpstav.Text.Equals("2"))
            {
                string zkratka = "";
                if (radioButton1.Checked) {  zkratka = "V"; }
                if (radioButton2.Checked) {  zkratka = "M"; }
                if (radioButton3.Checked) {  zkratka = "N"; }
                if (radioButton4.Checked) {  zkratka = "D"; }
                if (radioTyp0.Checked)
                {
                    zkratka = "P"+zkratka;
                }
                else
                {
                    zkratka = "K"+zkratka;
                }
            }
        }

        /// <summary>
        /// Chooses between the single-place inputs and listMista using the place count that
        /// "mista_count" returns for _prikaz.
        /// </summary>
        private void RulesForMista()
        {
            // More than one stored place shows the list; a count of one or zero shows the text box
            // and country picker instead.
            if (Convert.ToInt32(Sql.ExecToValue("mista_count", _prikaz)) > 1)
            {
                label4.Visible = false;
                label6.Visible = false;
                textJednaniMisto.Visible = false;
                buttonJednani.Visible = false;
                txtZemeJ.Visible = false;
                butZemeJednani.Visible = false;                
                listMista.Visible = true;
            }
            else
            {
                label4.Visible = true;
                label6.Visible = true;
                textJednaniMisto.Visible = true;
                buttonJednani.Visible = true;
                txtZemeJ.Visible = true;
                butZemeJednani.Visible = true;
                listMista.Visible = false; 
            }

        }

        /// <summary>
        /// Stops at the first failing check, shows one warning and returns false, so the user sees
        /// only one problem at a time; true means every check passed.
        /// </summary>
        private bool ChecksForOk()
        {
            if (textPocatekMisto.Text.Length == 0)
            {
                Message("Musíte zadat počáteční místo cesty.");
                return false;
            }
            if (textKonecMisto.Text.Length == 0)
            {
                Message("Musíte zadat konečné místo cesty.");
                return false;
            }
            // A place in textJednaniMisto or at least one entry in listMista satisfies this check.
            if (textJednaniMisto.Text.Length == 0 && listMista.Items.Count == 0)
            {
                Message("Musíte zadat místo jednání.");
                return false;
            }
            // Values 5 through 9 from comboProstredek require a vehicle, so 7 with no comboAuto
            // selection fails, while 4 or 10 pass.
            int prostredek = Convert.ToInt32(_filler.ControlValue("comboProstredek"));
            if (prostredek > 4 && prostredek < 10 && comboAuto.SelectedIndex == -1)
            {
                Message("Musíte zadat vozidlo pro tuto pracovní cestu.");
                return false;
            }
            // The remaining checks run only when cptyp is "0", the value CheckZeme sets for a trip
            // whose countries are not all "200".
            if (cptyp.Text.Equals("0")) // zahranicni cesta
            {
                int snizeni = 0;
                // Text that is not an integer counts as 0 and is written back to the box as "0".
                try
                {
                    snizeni = int.Parse(snizeniStravne.Text);
                }
                catch
                {
                    snizeni = 0;
                    snizeniStravne.Text = "0";
                }
                // The box is capped at 50, but snizeni keeps the typed number, so 60 still reaches
                // the question below.
                if (snizeni > 50)
                {
                    snizeniStravne.Text = "50";
                }
                if (snizeni > 25)
                {
                    // Answering No cancels confirmation; Yes lets the remaining checks run.
                    if (MessageBox.Show("Snížení stravného o více než 25% do maximálně 50% je možné pouze u členů posádek plavidel vnitrozemské plavby. Jedná se o pracovníka, který je členem posádek plavidel vnitrozemské plavby?", "Snížení stravného v zahraničí.", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return false;
                    }
                }
                // Same parsing rule as above: unreadable text becomes 0 and the box is reset.
                int tmp = 0;
                try
                {
                    tmp = int.Parse(kapesne.Text);
                }
                catch
                {
                    tmp = 0;
                    kapesne.Text = "0";
                }
                // Values above 40 are refused without changing the box; 40 itself passes.
                if (tmp > 40)
                {
                    Message("Kapesné v zahraničí může být maximálně do výše 40% stravného.");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Shared warning box with a fixed caption, used by ChecksForOk.
        /// </summary>
        private void Message(string msg)
        {
            MessageBox.Show(msg, "Upozornění");
        }

        /// <summary>
        /// Each rounding radio button reruns the same visibility rule when its state changes.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            RulesForZaokrohleni();
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            RulesForZaokrohleni();
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            RulesForZaokrohleni();
        }

        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            RulesForZaokrohleni();
        }

        /// <summary>
        /// Sets cptyp from "cp_zemecheck" and then reapplies the form rules through ApplyRules.
        /// </summary>
        private void CheckZeme()
        {
            cptyp.Text = Sql.ExecToValue("cp_zemecheck", _prikaz).ToString();
            // A "1" from the database is downgraded to "0" when any of the three country ids is
            // not "200"; for example, idZemeJ "203" gives "0" even if the other two are "200".
            if (cptyp.Text.Equals("1"))
            {
                if (!idZemeP.Text.Equals("200") || !idZemeJ.Text.Equals("200") || !idZemeK.Text.Equals("200"))
                {
                    cptyp.Text = "0";
                }
            }
            ApplyRules();
        }

        /// <summary>
        /// An empty string from the picker means nothing was chosen, so the text box keeps its
        /// value.
        /// </summary>
        private void buttonPocatek_Click(object sender, System.EventArgs e)
        {
            // This picker and buttonKonec_Click use the "cp_mista" source; buttonJednani_Click
            // uses "cp_mistajednani".
            VyberMista vyber = new VyberMista("cp_mista");
            string vstup = vyber.ShowForm();
            if (vstup.Length > 0)
            {
                textPocatekMisto.Text = vstup;
                textPocatekMisto.SelectionStart = 0;
                textPocatekMisto.SelectAll();
            }
        }

        private void buttonJednani_Click(object sender, System.EventArgs e)
        {
            VyberMista vyber = new VyberMista("cp_mistajednani");
            string vstup = vyber.ShowForm();
            if (vstup.Length > 0)
            {
                textJednaniMisto.Text = vstup;
            }

        }

        private void buttonKonec_Click(object sender, System.EventArgs e)
        {
            VyberMista vyber = new VyberMista("cp_mista");
            string vstup = vyber.ShowForm();
            if (vstup.Length > 0)
            {
                textKonecMisto.Text = vstup;                
            }
        }

        private void buttonUcely_Click(object sender, System.EventArgs e)
        {
            // A value of 0 means no prior selection, so nothing is restored after the list is
            // reloaded.
            int value = 0;
            if (comboUcely.SelectedIndex != -1)
            {
                value = Convert.ToInt32(_filler.ControlValue("comboUcely"));
            }
            SeznamUcely form = new SeznamUcely();
            form.ShowDialog();
            // Reloads the combo after the dialog, which may have changed the list, then reselects
            // the remembered id.
            _filler.Select("ucely"); 
            if (value != 0)
            {
                _filler.ControlValue("comboUcely", value, "combo");
            }

        }

        private void buttonMista_Click(object sender, System.EventArgs e)
        {       
            // Saves the current place and country before the dialog opens.
            Sql.Execute("misto_prepare", _prikaz, _filler.ControlValue("textJednaniMisto"), idZemeJ.Text);
            MistaJednani form = new MistaJednani(_prikaz, _zcp);
            form.ShowDialog();

            // Exactly one remaining place is copied back into the single-place fields, keeping
            // them in step with the database; with zero or several they stay unchanged.
            if (Convert.ToInt32(Sql.ExecToValue("mista_count", _prikaz)) == 1)
            {
                SqlDataReader drd = Sql.ExecToRow("misto_zeme", _prikaz);            
                if (drd.Read())
                {
                    _filler.ControlValue("textJednaniMisto", drd["misto"].ToString(), "textbox");
                    idZemeJ.Text = drd["zeme"].ToString();
                    txtZemeJ.Text = drd["nazev"].ToString();        
                }
                // The reader is closed whether or not a row was read.
                drd.Close();
            }

            _filler.Select("mista");

            // Country data may have changed, so the trip type is recomputed.
            CheckZeme();
        }

        private void buttonSpolucestujici_Click(object sender, System.EventArgs e)
        {
            Spolucestujici form = new Spolucestujici(_prikaz);
            form.ShowDialog();
            // Refills the summary text from the database after the dialog closes, whatever
            // happened in it.
            textSpolucestujici.Text = Sql.ExecToValue("spolulist", _prikaz).ToString();
        }

        private void buttonAuta_Click(object sender, System.EventArgs e)
        {
            
            // Same pattern as buttonUcely_Click, reloading "auta" and restoring the previous
            // vehicle when one was chosen.
            int value = 0;
            if (comboAuto.SelectedIndex != -1)
            {
                value = Convert.ToInt32(_filler.ControlValue("comboAuto"));
            }

            SeznamAuta form = new SeznamAuta(0);
            form.ShowDialog();

            _filler.Select("auta");   
            
            if (value != 0)
            {
                _filler.ControlValue("comboAuto", value, "combo");
            }
        }

        private void butZemePocatek_Click(object sender, System.EventArgs e)
        {
            VyberZeme vyber = new VyberZeme();
            ListItem li = vyber.ShowForm(idZemeP.Text);
            // A null result leaves the country fields unchanged, but CheckZeme still runs.
            if (li != null)
            {
                idZemeP.Text = li.Value;
                txtZemeP.Text = li.Name;
            }
            CheckZeme();
        }

        private void butZemeJednani_Click(object sender, System.EventArgs e)
        {

            VyberZeme vyber = new VyberZeme();
            ListItem li = vyber.ShowForm(idZemeJ.Text);
            if (li != null)
            {
                idZemeJ.Text = li.Value;
                txtZemeJ.Text = li.Name;
            }
            CheckZeme();
        }

        private void butZemeKonec_Click(object sender, System.EventArgs e)
        {
            VyberZeme vyber = new VyberZeme();
            ListItem li = vyber.ShowForm(idZemeK.Text);
            if (li != null)
            {
                idZemeK.Text = li.Value;
                txtZemeK.Text = li.Name;
            }
            CheckZeme();
        }

        private void buttonZalohaAdd_Click(object sender, System.EventArgs e)
        {
            Zaloha form = new Zaloha();
            // Convert.ToDateTime throws if textDatum does not hold a valid date; the three
            // refreshes run only when the dialog reports true.
            if (form.ShowForm(_prikaz, Convert.ToDateTime(textDatum.Text)))
            {
                GridZalohy();
                GridVydaje();
                VyuctovaniZaloh();
            }
        }

        private void buttonZalohaDel_Click(object sender, System.EventArgs e)
        {
            // Row 0 and row 1 are excluded, so a focused cell is needed below them.
            if (gridZalohy.FocusCell != null && gridZalohy.FocusCell.Row > 1)
            {
                // Clearing the lowest bit maps both rows of a pair to the even one, e.g. 5 and 4
                // both give 4, where column 0 holds the record id in its Tag.
                int row = gridZalohy.FocusCell.Row & 0x0FFFFFFE;
                int id = Convert.ToInt32(gridZalohy[row, 0].Tag);
                Sql.Execute("cp_zaloha_del", id);
                GridZalohy();
                GridVydaje();
                VyuctovaniZaloh();
            }
        }

        private void buttonZalohaSet_Click(object sender, System.EventArgs e)
        {
            if (gridZalohy.FocusCell != null && gridZalohy.FocusCell.Row > 1)
            {
                int row = gridZalohy.FocusCell.Row & 0x0FFFFFFE;
                int id = Convert.ToInt32(gridZalohy[row, 0].Tag);
                Zaloha form = new Zaloha();
                // Editing passes the existing id to the same dialog used for adding.
                if (form.ShowForm(_prikaz, Convert.ToDateTime(textDatum.Text), id))
                {
                    GridZalohy();
                    GridVydaje();
                    VyuctovaniZaloh();
                }
            }
        }

        private void buttonPrubehAdd_Click(object sender, System.EventArgs e)
        {
            if (gridPrubeh.FocusCell != null && gridPrubeh.FocusCell.Row > 1)
            {
                int row = gridPrubeh.FocusCell.Row & 0x0FFFFFFE;                
                int id = Convert.ToInt32(gridPrubeh[row, 0].Tag);
                Moznosti form = new Moznosti();

                // A positive result is passed with the row id to "cpz_addrow"; zero or less
                // changes nothing.
                int add = form.ShowForm();
                if (add > 0)
                {
                    Sql.Execute("cpz_addrow", id, add);
                    // Each refresh rebuilds data derived from the previous one, so they run in
                    // this order.
                    GridPrubeh();
                    GridNaroky();
                    CelkemNaroky();
                    VyuctovaniZaloh();
                }
            }
        }

        private void buttonPrubehDel_Click(object sender, System.EventArgs e)
        {
            // With fewer than 5 grid rows, for example 4, deletion is refused before any focus
            // check.
            if (gridPrubeh.RowsCount < 5)
            {
                MessageBox.Show("Není možné smazat poslední řádek.", "Upozornění");
                return;
            }
            if (gridPrubeh.FocusCell != null && gridPrubeh.FocusCell.Row > 1)
            {
                int row = gridPrubeh.FocusCell.Row & 0x0FFFFFFE;                
                int id = Convert.ToInt32(gridPrubeh[row, 0].Tag);                
                Sql.Execute("cpz_delrow", id);
                GridPrubeh();
                GridNaroky();
                CelkemNaroky();
                VyuctovaniZaloh();
            }
        }

        private void buttonNarokAdd_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonNarokDel_Click(object sender, System.EventArgs e)
        {
        }

        private void dokladAdd_Click(object sender, System.EventArgs e)
        {
            Doklad form = new Doklad();
            string vstup = form.ShowForm();
            // An empty string from Doklad adds nothing.
            if (vstup.Length > 0)
            {
                listDoklady.Items.Add(vstup);
                // vpDoklad is rebuilt from the whole list after each addition or removal.
                vpDoklad.Text = SouhrnDokladu();
            }
        }

        private void dokladDel_Click(object sender, System.EventArgs e)
        {
            if (listDoklady.SelectedIndex != -1)
            {
                listDoklady.Items.RemoveAt(listDoklady.SelectedIndex);
                vpDoklad.Text = SouhrnDokladu();
            }
        }

        /// <summary>
        /// Joins every non-empty item with a trailing ";": items "A", "" and "B" give "A;B;", and
        /// an empty list gives "".
        /// </summary>
        private string SouhrnDokladu()
        {
            string doklady = "";
            for (int i = 0; i < listDoklady.Items.Count; i++)
            {
                if (listDoklady.Items[i].ToString().Length > 0)
                {
                    doklady += listDoklady.Items[i] + ";";
                }
            }
            return doklady;
        }

        private void checkZahranicni_CheckedChanged(object sender, System.EventArgs e)
        {
            RefreshZalohy();
        }

        /// <summary>
        /// Recomputes advances only when cpstav is "2" and cptyp is "0"; otherwise nothing happens.
        /// </summary>
        private void RefreshZalohy()
        {
            if (cpstav.Text.Equals("2") && cptyp.Text.Equals("0"))
            {                
                VyuctovaniZaloh();
            }
        }

        private void radioTyp0_CheckedChanged(object sender, System.EventArgs e)
        {
            RulesForZaokrohleni();
        }

        private void radioTyp1_CheckedChanged(object sender, System.EventArgs e)
        {
            RulesForZaokrohleni();
        }

        /// <summary>
        /// Opens a modal dialog that shows information and changes nothing on this form.
        /// </summary>
        private void buttonInfo_Click(object sender, System.EventArgs e)
        {
            Info form = new Info();
            form.ShowDialog();
        }
    }
}
