/*
 * A dockable side panel that shows a tree of companies, their divisions and their contacts, built
 * from the XML returned by the "kontakty_strom" query, with a year navigator and a car combo above
 * it. Picking a contact, changing the year or changing the car fills a KontaktInfo, reselects the
 * FormFiller for that contact's company and raises ContactChanged with it. The chosen year also
 * decides each contact's icon through "kontakt_provoz", while the selected contact decides which
 * years the navigator enables through "cp_roky". hitInfo is the state all these paths share.
 */
using FlatControls;
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

using static SOLNOVO.Execution;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SOLNOVO {
public class Pracovnici : WF2005.Content
{
	private System.Windows.Forms.ImageList imageList1;
	private System.Windows.Forms.TreeView treeView1;
	private AlbeLio.CPNavigace cpNavigace1;
	private System.ComponentModel.IContainer components;
	/// <summary>
	/// Indexes into imageList1; the NA variants mark contacts whose "kontakt_provoz" row for the
	/// chosen year has na equal to 1.
	/// </summary>
	private int utvarPic=1;
	private int faPic=2;
	private int saPic=3;
	private int faPicNA=4;
	private int saPicNA=5;
	private System.Windows.Forms.TreeNode selectedNode;
	/// <summary>
	/// Never assigned here, so it stays 0, the same index as the tree's default image.
	/// </summary>
	private int firmaPic;
	private FlatComboBox comboAuta;
	/// <summary>
	/// Contact taken from the last selected node's Tag. SendEvent writes the year and car into this
	/// same object, so the node's Tag changes too.
	/// </summary>
	KontaktInfo hitInfo;

	FormFiller _filler;

	public Pracovnici()
	
	{
		
		InitializeComponent();
	}
      
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if(components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	#region Component Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pracovnici));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.cpNavigace1 = new AlbeLio.CPNavigace();
			this.comboAuta = new FlatControls.FlatComboBox();
			this.SuspendLayout();
			
			// imageList1
			
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			this.imageList1.Images.SetKeyName(5, "");
			
			// treeView1
			
			this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.treeView1.ImageIndex = 0;
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.Location = new System.Drawing.Point(5, 113);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = 0;
			this.treeView1.Size = new System.Drawing.Size(240, 227);
			this.treeView1.TabIndex = 14;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			
			// cpNavigace1
			
			this.cpNavigace1.BarvaPozadiNezvyraznena = System.Drawing.Color.White;
			this.cpNavigace1.BarvaPozadiZvyraznena = System.Drawing.Color.LightGray;
			this.cpNavigace1.Location = new System.Drawing.Point(5, 2);
			this.cpNavigace1.Name = "cpNavigace1";
			this.cpNavigace1.Size = new System.Drawing.Size(234, 78);
			this.cpNavigace1.TabIndex = 15;
			this.cpNavigace1.ZmenaVybranehoRoku += new System.EventHandler(this.cpNavigace1_ZmenaVybranehoRoku);
			
			// comboAuta
			
			this.comboAuta.AllowDrop = true;
			this.comboAuta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboAuta.Location = new System.Drawing.Point(5, 87);
			this.comboAuta.Name = "comboAuta";
			this.comboAuta.Size = new System.Drawing.Size(233, 21);
			this.comboAuta.TabIndex = 16;
			this.comboAuta.SelectionChangeCommitted += new System.EventHandler(this.comboAuta_SelectionChangeCommitted);
			this.comboAuta.SelectedIndexChanged += new System.EventHandler(this.comboAuta_SelectedIndexChanged);
			this.comboAuta.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboAuta_KeyDown);

			// Pracovnici
			
			this.AllowedStates = ((WF2005.ContentStates)(WF2005.ContentStates.HideOnClose | WF2005.ContentStates.DockLeft | WF2005.ContentStates.DockRightAutoHide | WF2005.ContentStates.DockLeftAutoHide | WF2005.ContentStates.Float));
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(240, 342);
			this.Controls.Add(this.comboAuta);
			this.Controls.Add(this.cpNavigace1);
			this.Controls.Add(this.treeView1);
			this.HideOnClose = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Pracovnici";
			this.Padding = new System.Windows.Forms.Padding(5, 113, 0, 2);
			this.ShowHint = WF2005.DockState.DockLeft;
			this.Text = "Pracovníci";
			this.Load += new System.EventHandler(this.Pracovnici_Load);
			this.ResumeLayout(false);
	}
	#endregion

	public delegate void ContactChangedEventHandler(object sender, ContactChangedEventArgs e);
	public event ContactChangedEventHandler ContactChanged;

	/// <summary>
	/// Naplní celý tree view vcetne ohraničení roku
	/// </summary>
	public void LoadCompanies(KontaktInfo selectedInfo) {
		treeView1.Nodes.Clear();
		selectedNode = null;
		// Any "firma_id", "kontakt_id" or "podnikatel" attribute that is missing comes back as an
		// empty string, and Convert.ToInt32 throws on it.
		XPathNavigator nav = Sql.ExecToXPath("kontakty_strom").CreateNavigator();

		XPathNodeIterator iter = nav.Select("/firma");
		XPathNodeIterator utvarIter = null;
		XPathNodeIterator kontaktIter = null;

		// postupne se vyplní hierarchie tree view 
		while (iter.MoveNext()) { // firma
			TreeNode firmaNode, utvarNode, kontaktNode;
			string nazev = iter.Current.GetAttribute("nazev", "");
			string jmeno; 
			
			int firmaID = Convert.ToInt32(iter.Current.GetAttribute("firma_id", ""));
			
			firmaNode = new TreeNode(nazev, firmaPic, firmaPic);

			// podřízené útvary firmy
			if (iter.Current.HasChildren) {
				// Division nodes are added even when they hold no contacts.
				utvarIter=iter.Current.SelectChildren("utvar","");
				
				while (utvarIter.MoveNext()) { // utvar
					var jmUtvaru = utvarIter.Current.GetAttribute("divize", "");
					utvarNode = new TreeNode(jmUtvaru, utvarPic, utvarPic);
					
					if (utvarIter.Current.HasChildren) {
						kontaktIter=utvarIter.Current.SelectChildren("kontakt","");

						while (kontaktIter.MoveNext()) { // kontakt
							jmeno = kontaktIter.Current.GetAttribute("prijmeni", "") + " " + kontaktIter.Current.GetAttribute("jmeno", "");

							int firmaIndex;
							int kontaktID = Convert.ToInt32(kontaktIter.Current.GetAttribute("kontakt_id", ""));
							int podnikatel = Convert.ToInt32(kontaktIter.Current.GetAttribute("podnikatel", ""));
							if (podnikatel==1) {
								firmaIndex=faPic;
							}
							else {
								firmaIndex=saPic;
							}

							kontaktNode = new TreeNode(jmeno, firmaIndex, firmaIndex);
							var info = new KontaktInfo (nazev, firmaID, jmeno, kontaktID, podnikatel);
							
							// The first contact built becomes the default selection. A later
							// contact matching selectedInfo replaces it. For example, with
							// contacts 7, 9 and 12 and a selectedInfo matching 9, node 9 is
							// selected; with no match, node 7 is.
							if (selectedNode==null) 
								selectedNode=kontaktNode;

							if (CheckSelectedInfo(selectedInfo, info)) // pokud hledám jen určitý kontakt
								selectedNode=kontaktNode;

							kontaktNode.Tag= info;
							utvarNode.Nodes.Add(kontaktNode);
						}
					}

					firmaNode.Nodes.Add(utvarNode);
				}


				// kontakt, který není zařazen do útvaru
				kontaktIter=iter.Current.SelectChildren("kontakt","");

				while (kontaktIter.MoveNext()) { // kontakt
					jmeno = kontaktIter.Current.GetAttribute("prijmeni", "") + " " + kontaktIter.Current.GetAttribute("jmeno", "");

					int kontaktID = Convert.ToInt32(kontaktIter.Current.GetAttribute("kontakt_id", ""));
					int podnikatel = Convert.ToInt32(kontaktIter.Current.GetAttribute("podnikatel", ""));
					int firmaIndex2;
					if (podnikatel==1) {
						firmaIndex2=faPic;
					}
					else {
						firmaIndex2=saPic;
					}

					kontaktNode = new TreeNode(jmeno, firmaIndex2, firmaIndex2);
					var info = new KontaktInfo (nazev, firmaID, jmeno, kontaktID, podnikatel);
					if (selectedNode==null) 
						selectedNode=kontaktNode;

					if (CheckSelectedInfo(selectedInfo, info)) // pokud hledám jen určitý kontakt
						selectedNode=kontaktNode;
					
					kontaktNode.Tag = info;
					firmaNode.Nodes.Add(kontaktNode);
				}
			}
			treeView1.Nodes.Add(firmaNode);
		}
		treeView1.ExpandAll();
		if (selectedNode!=null) {
			// Setting SelectedNode raises AfterSelect, so loading the tree also sets hitInfo,
			// raises ContactChanged and reloads the enabled years.
			treeView1.SelectedNode = selectedNode;
			treeView1.Focus();
		}
		
		// Icons are recomputed for the whole tree, because nodes are always created with the plain
		// icon.
		RefreshTree(cpNavigace1.VybranyRok);
	}
    
	private void cpNavigace1_ZmenaVybranehoRoku(object sender, EventArgs e)
	{
		// OnChange runs before the icons are redrawn, so listeners get the new year first.
		OnChange();
		RefreshTree(cpNavigace1.VybranyRok);
	}

	private void Pracovnici_Load(object sender, EventArgs e) {
		cpNavigace1.VybratRok(DateTime.Now.Year);
		_filler=new FormFiller(this, "form.pracovnici.xml");			
	}

	private void treeView1_AfterSelect(object sender, TreeViewEventArgs e) {
		if (e.Node!=null && e.Node.Tag != null) {
			hitInfo = e.Node.Tag as KontaktInfo;
			OnChange();
			RefreshYear();
		}
	}

	/// <summary>
	/// Porovnani, zda má selektovat hodnoty
	/// </summary>
	/// <param name="selected"></param>
	/// <param name="info"></param>
	/// <returns></returns>
	private bool CheckSelectedInfo(KontaktInfo selected, KontaktInfo info) {
		if (selected==null)
			return false;

		// Both ids must match, so a contact id found under a different company is not selected.
		if (selected.KontaktID==info.KontaktID && selected.FirmaID==info.FirmaID) {
			return true;
		}
		return false;
	}

	#region ------------------------  Odeslání na další nástěnku, kde se načtou data
	private void OnChange() {
		if (hitInfo != null) {
			// Select runs before SendEvent, so the car value read there comes after the filler has
			// been reselected for this company.
			_filler.Param("firma", hitInfo.FirmaID);
			_filler.Select();
		}

		SendEvent();
	}
	#endregion

	private void comboAuta_KeyDown(object sender, KeyEventArgs e) {
		// Delete clears the car, and listeners are told straight away, because no
		// SelectionChangeCommitted is raised for this change.
		if (e.KeyCode==Keys.Delete) {
			comboAuta.SelectedIndex=-1;
			if (comboAuta.SelectedIndex!=-1) {
				comboAuta.SelectedIndex=-1;
			}			
			SendEvent();
		}
	}

	private void comboAuta_SelectedIndexChanged(object sender, EventArgs e) {
	}

	private void SendEvent() {
		if (hitInfo != null && ContactChanged != null) { 
			hitInfo.Year=cpNavigace1.VybranyRok;
			hitInfo.AutoID   = _filler.ControlValue("comboAuta");
			// Listeners get AutoID either as a string or as whatever null or DBNull the filler
			// returned.
			if (hitInfo.AutoID!=null && hitInfo.AutoID!=DBNull.Value) {
				hitInfo.AutoID=hitInfo.AutoID.ToString();		
			}
			ContactChangedEventArgs ce = new ContactChangedEventArgs(hitInfo);
			ContactChanged(this, ce);
		}
	}

	/// <summary>
	/// Oznaci barevně záložky, kde se něco provozuje
	/// </summary>
	/// <param name="year"></param>
	private void RefreshTree(int year) {
		foreach (TreeNode parent in treeView1.Nodes) {
			RefreshNode(parent, year);
		}		
	}

	private void RefreshNode(TreeNode tNode, int year) {
		// Company and division nodes have no Tag, so they run no query and are only walked through
		// to reach their children.
		if (tNode.Tag != null) {
			KontaktInfo info = tNode.Tag as KontaktInfo;
			// One query runs for each contact node, and its reader is closed before the recursion
			// continues.
			var dr = Sql.ExecToRow("kontakt_provoz", info.KontaktID, year);
			// When the contact has no row for the year it gets the plain icon for its kind.
			tNode.ImageIndex = info.Typ==1 ? faPic : saPic;
			tNode.SelectedImageIndex = tNode.ImageIndex;
			if (dr.Read()) { // existuje provoz pro kontakt
				if (Convert.ToInt16(dr["na"]) == 1) {
					if (info.Typ==1) {
						tNode.ImageIndex=faPicNA;
						tNode.SelectedImageIndex=faPicNA;
					}
					else {
						tNode.ImageIndex=saPicNA;
						tNode.SelectedImageIndex=saPicNA;
					}
				}
				else {
					if (info.Typ==1) {
						tNode.ImageIndex=faPic;
						tNode.SelectedImageIndex=faPic;
					}
					else {
						tNode.ImageIndex=saPic;
						tNode.SelectedImageIndex=saPic;
					}
				}
			}
			dr.Close();
		}

		foreach (TreeNode childNode in tNode.Nodes) {
			RefreshNode(childNode, year);
		}
	}

	/// <summary>
	/// Setování roku
	/// </summary>
	private void RefreshYear()
	{
		if (hitInfo != null) {
			SqlDataReader data=null;
			// Every year is disabled first, so only the years the "cp_roky" query lists for this
			// contact stay enabled. Column 0 is read as an int.
			cpNavigace1.RokyVypnout();
			data=Sql.ExecToReader("cp_roky", hitInfo.KontaktID);
			while (data.Read()) {
				cpNavigace1.RokZapnout(data.GetInt32(0));
			}

			data.Close();
		}
	}

	private void comboAuta_SelectionChangeCommitted(object sender, EventArgs e) {
		SendEvent();
	}
}
}
