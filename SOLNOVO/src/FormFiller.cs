/*
 * Binds the controls of a Windows Forms form to an XML description of groups, and moves data
 * between those controls and database commands run through Sql. The constructor registers the
 * form's controls that the XML names, then reads the groups to map controls to groups and attach
 * change handlers. Select fills groups and recurses into their subgroups. Update, Insert and
 * Delete run a group's commands with parameters drawn from stored params, control values or radio
 * tags. Per-group Changed and Updated flags, the last action per group, stored params and a set of
 * lists being rebound tie these steps together.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web;
using System.Data;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Windows.Forms;

using static SOLNOVO.Execution;
using FlatControls;

namespace SOLNOVO{

	public class FormFiller
        {
		/// <summary>
		/// Control name to control object, filled by the constructor; InsertCommand also writes
		/// here the outputs whose type is not "param".
		/// </summary>
		private HybridDictionary _controls;
                /// <summary>
                /// Name to value; a list control's selected value is stored here under the
                /// control's own name, and "param" parameters read it back.
                /// </summary>
                private HybridDictionary _params;
                private XPathNavigator _navigator;
                /// <summary>
                /// Group name to the last ActionType; when a list group is refilled this decides
                /// how its selection is restored.
                /// </summary>
                private HybridDictionary _actions;
                /// <summary>
                /// Group name to GroupItem, whose Changed and Updated flags drive the save prompts
                /// in the change handlers.
                /// </summary>
                private HybridDictionary _groups;
                /// <summary>
                /// Control name to the name of the group that lists it; if a control appears in
                /// several groups, the last group read wins.
                /// </summary>
                private StringDictionary _names;
                /// <summary>
                /// Names of list controls currently being rebound; OnChange returns at once for
                /// these.
                /// </summary>
                private StringCollection _filling;
                /// <summary>
                /// Control name to the ControlEvents holding that control's configured actions.
                /// </summary>
                private HybridDictionary _events;

		// delegats je typ který definuje formát signatury metody, která může být uložena v proměnné typu delegát (událost=delegát)
		public delegate void AfterGroupSelectedEventHandler (object sender, FormFillerEventArgs e);
		public delegate void AfterGroupListChangedEventHandler (object sender, FormFillerEventArgs e);

		/// <summary>
		/// Raised at the end of Select(groupName), after the subgroups have been filled.
		/// </summary>
		public event AfterGroupSelectedEventHandler AfterGroupSelected;
		/// <summary>
		/// Raised after a list-group control's value has been stored as a param, from OnChange and
		/// OnChangeList.
		/// </summary>
		public event AfterGroupListChangedEventHandler AfterGroupListChanged;
		

		/// <summary>
		/// Only top-level controls are scanned here. A control named in the XML is registered, and
		/// its own children are not searched; any other container is searched by FindControls. Init
		/// must come last, because SetEventHandler fetches each control from _controls and casts it
		/// to attach handlers. An unregistered control would come back as null and throw there.
		/// </summary>
		public FormFiller(Form form, string formName)
		{ // načtu všechny jména controls najdu v _navigator xml souboru a uložím je do _controls 
			_controls = new HybridDictionary();
			_params = new HybridDictionary();
			_actions = new HybridDictionary();
			_groups = new HybridDictionary();
			_events = new HybridDictionary();
			_names = new StringDictionary();
			_filling = new StringCollection();
		
			_navigator = Xml.Navigator(formName);
                        for (int i = 0; i < form.Controls.Count; i++)   {
				Control control = form.Controls[i];
                                if (_navigator.Select("/form/group/control[@name='" + control.Name + "']").MoveNext())  {
                                        Control(control.Name, control);
                                }
                                else if (control.Controls.Count > 0)    {
                                        FindControls(control);
                                }
                        }
			Init();
		}

		/// <summary>
		/// Depth-first search with the same rule as the constructor: a matching control is
		/// registered and not descended into.
		/// </summary>
		private void FindControls(Control groupControl)
		{
			for (int i = 0; i < groupControl.Controls.Count; i++)	{
				Control control = groupControl.Controls[i];
				if (_navigator.Select("/form/group/control[@name='" + control.Name + "']").MoveNext())	{
					Control(control.Name, control);
				}
				else if (control.Controls.Count > 0)	{
					FindControls(control);
				}
			}
		}
		
		/// <summary>
		/// For every group, in document order, this creates a fresh GroupItem, records the group of
		/// each of its controls, and registers each "event" element of those controls.
		/// </summary>
		private void Init()
		{
			string groupName, groupType, controlName, controlType;
			XPathNodeIterator iterator = _navigator.Select("/form/group");

			//procházím všechny skupiny
			while (iterator.MoveNext())	{
				groupName = iterator.Current.GetAttribute("name","");
				groupType = iterator.Current.GetAttribute("type","");

				Group(groupName, new GroupItem(groupName));
				XPathNodeIterator items = iterator.Current.Select("control");
				//procházím všechny controly
				while (items.MoveNext())	{
					controlName = items.Current.GetAttribute("name","");
					controlType = items.Current.GetAttribute("type","");

					GroupName(controlName, groupName);
					
					if (items.Current.HasChildren)	{//kontroluji kdyz children
						XPathNodeIterator events = items.Current.Select("event");
						while (events.MoveNext())	{
							// Passes the control's type, the event's type, the enclosing group's
							// type and name, plus the event's action and target group.
							SetEventHandler(controlName, controlType, events.Current.GetAttribute("type",""), groupType, groupName, events.Current.GetAttribute("action",""), events.Current.GetAttribute("group",""));
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds the entry or replaces it, so re-registering a name keeps only the last object.
		/// </summary>
		public void Control(string name, object control)//uloží si pro jméno controlu ,prsíslušný control + upadte v případě už existuje 
		{
			if(_controls[name] == null){
				_controls.Add(name,control);
			}else{
				_controls[name] = control;
			}
		}

		public object Control(string name)//podle name vraci hodnotu controlu
		{
			return _controls[name];
		}

		public void Param(string name, object parameter)
		{
			// Contains, rather than a null check, means a name already stored with a null value is
			// overwritten instead of added twice.
			if (!_params.Contains(name))	{
				_params.Add(name,parameter);
			}
			else	{
				_params[name] = parameter;
			}
		}

		public object Param(string name)
		{
			return _params[name];
		}

		// control üde matching a return hodnotu
		public object ControlValue(string name)
		{
			if(_controls[name] == null){
				throw new ApplicationException("Control s daným jménem neexistuje.");
			}

			object control = _controls[name];
			
			// ListControl is tested first, so combos and list boxes never reach the later
			// branches.
			if(control is ListControl){//jestli control je listbox nebo combo
				if(((ListControl)control).SelectedValue == null){//pokud co je vybrane
					// aby povolilo combo editovatelný
					if((control is ComboBox && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown) && ((ComboBox)control).Text != string.Empty){
						return ((ComboBox)control).Text;
					}
					return Convert.DBNull;
				}
				return ((ListControl)control).SelectedValue;
			}else if(control is TextBox){
				return ((TextBox)control).Text;
			}else if(control is FlatTextBox){
				return ((FlatTextBox)control).Text;
			}else if(control is DateTimeSlicker){
				if (!((DateTimeSlicker)control).Checked)
					return null;
				return ((DateTimeSlicker)control).Value;
			}else if (control is CheckBox){
				if(((CheckBox)control).Checked){
					return 1;
				}
				return 0;
			}else if(control is NumericUpDown) {
				return((NumericUpDown)control).Value;
			}else if(control is Label) {
				return((Label)control).Text;
			}

			return null;
		}

		/// <summary>
		/// newValue is turned into text with ToString, so a null value throws
		/// NullReferenceException here; the radio option value is left empty.
		/// </summary>
		public void ControlValue(string name, object newValue, string controlType)
		{
			ControlValue(name,newValue.ToString(),controlType,"");
		}

		// nastavi value contorl´u
		private void ControlValue(string name, string newValue, string controlType, string optionValue)
		{
			if(_controls[name] == null){
				throw new ApplicationException("Control s daným jménem neexistuje.");
			}

			object control = _controls[name];
		
			switch(controlType)
			{

				case "textbox":
					((TextBox) control).Text = newValue;
			    break;
			
				case "listbox":
				case "combo":
					object old = ((ListControl) control).SelectedValue;
					((ListControl) control).SelectedValue = newValue;
					if(newValue == string.Empty && ((ListControl) control).SelectedIndex != -1){
						((ListControl) control).SelectedIndex = -1;
					}
					object nevi = ((ListControl) control).SelectedValue;
					break;

				case "radio":
					((RadioButton) control).Tag = optionValue;
					if(newValue.Equals(optionValue)){
						((RadioButton) control).Checked = true;
					}
					else{
						((RadioButton) control).Checked = false;
					}
			    break;

				case "datetime":
					// An empty value unchecks the picker and resets it to now; anything else is
					// parsed with DateTime.Parse under the current culture.
					if(newValue == string.Empty){
						((DateTimeSlicker) control).Value = DateTime.Now;
						((DateTimeSlicker) control).Checked = false;
					}
					else{
						((DateTimeSlicker) control).Checked = true;
						((DateTimeSlicker) control).Value = DateTime.Parse(newValue);
					}
			    break;
				case "checkbox":
					// Only "" and "0" uncheck; any other text, such as "1" or "True", checks the
					// box.
					if(newValue == string.Empty || newValue.Equals("0")){
						((CheckBox) control).Checked = false;
					}else{
						((CheckBox) control).Checked = true;
					}
				break;
				case "numeric":
					// Empty becomes 0. The text is parsed under the current culture, and a value
					// outside the control's Minimum..Maximum makes the Value setter throw
					// ArgumentOutOfRangeException.
					if(newValue == string.Empty){
						newValue = "0";
					}
					((NumericUpDown) control).Value = Convert.ToDecimal(newValue);
				break;
				case "label":
					((Label) control).Text = newValue;
			    break;

				default:
					throw new ApplicationException("Chybně uvedený typ controlu ve zdrojovém xml souboru.");
			}
		}

		// provádí matching  a vrací hodnotu u jednotlivých radio buttonů
		private object RadioValue(XPathNodeIterator item)
		{
			while (item.MoveNext())	{
				string name = item.Current.GetAttribute("name","");
				if(_controls[name] == null){
					throw new ApplicationException("Control s daným jménem neexistuje.");
				}

				object control = _controls[name];
				if(((RadioButton) control).Checked)	{
					return ((RadioButton) control).Tag;
				}
			}
			return null;
		}

		private void Group(string name, GroupItem group)
		{
			if(_groups[name] == null){
				_groups.Add(name,group);
			}else{
				_groups[name] = group;
			}
		}

		public GroupItem Group(string name)
		{
			return _groups[name] as GroupItem;
		}

		/// <summary>
		/// Adds or replaces, so a control listed in two groups ends up mapped to the later one.
		/// </summary>
		private void GroupName(string controlName, string groupName)
		{
			if(_names[controlName] == null){
				_names.Add(controlName,groupName);
			}else{
				_names[controlName] = groupName;
			}
		}

		public string GroupName(string controlName)
		{
			return _names[controlName];
		}

//-------- Eventy ---------------------------------------------------------------
		// první verze nastavují event pouze v případě prvního použití

		private void SetEventHandler(string controlName, string controlType, string eventType, string groupType, string groupName)
		{
			if(eventType.Equals("change"))
			{
				object control = Control(controlName);
				_events.Add(controlName, groupName);
				//pokud je control combobox nebo listbox nasrtavím události verzi seznamy nebo prvek
				if(controlType  == "combo" || controlType == "listbox"){
					if(groupType.Equals("list")){
						((ListControl)control).SelectedValueChanged += new EventHandler(this.OnChangeList);
					}else{
						((ListControl)control).SelectedValueChanged += new EventHandler(this.OnChangeItem);
					}
				
				}else if(controlType == "textbox"){
					((TextBox) control).TextChanged += new EventHandler(this.OnChangeItem);
				
				}else if(controlType == "checkbox" || controlType == "radio"){
					((CheckBox) control).CheckedChanged += new EventHandler(this.OnChangeItem);
				}
			
			}else{
				throw new ApplicationException("Neznámý typ události - chyba v xml souboru.");
			}
		}
		// druhá verze vrací i jméno skupiny tj me to umozni i delat akce jako a datagridwrapperem
		private void SetEventHandler(string controlName, string controlType, string eventType, string groupType, string groupName, string action, string targetGroup)
		{
			object control = Control(controlName);
			ControlEvents controlEvents;
			if(_events[controlName] == null){
				controlEvents = new ControlEvents();
				_events[controlName] = controlEvents;
			}else{
				controlEvents = _events[controlName] as ControlEvents;
			}

			if(controlEvents.AddEvent(eventType, groupType, action, targetGroup))	{
				// The type is compared in lowercase, as AddEvent stores it, so "Change" in the XML
				// is accepted.
				if (eventType.ToLower().Equals("change"))	{
					if (controlType == "combo")	{
						((ComboBox) control).SelectedIndexChanged += new EventHandler(this.OnChange);
					}
					else if (controlType == "listbox")	{
						((ListBox) control).SelectedIndexChanged += new EventHandler(this.OnChange);
					}
					else if (controlType == "textbox")	{
						((TextBox) control).TextChanged += new EventHandler(this.OnChange);
					}
					else if (controlType == "checkbox")	{
						((CheckBox) control).CheckedChanged += new EventHandler(this.OnChange);
					}
					else if (controlType == "radio")	{
						((RadioButton) control).CheckedChanged += new EventHandler(this.OnChange);
					}
					else if (controlType == "datetime")	{
						((DateTimeSlicker) control).ValueChanged += new EventHandler(this.OnChange);
						((DateTimeSlicker) control).CheckedChanged += new EventHandler(this.OnChange);
					}
				}
				else	{
					throw new ApplicationException("Neznámý typ události - chyba v xml souboru.");
				}
			}
		}

		/// <summary>
		/// Runs the control's "change" actions in order, then handles list-group membership. It
		/// returns early while the control is being rebound by FillList, or when no events are
		/// configured for it. The event arguments are not read, which is why FillList can call it
		/// with null.
		/// </summary>
		public void OnChange(object sender, EventArgs e)
		{
			string controlName = ((Control) sender).Name;

			string groupName = GroupName(controlName);
			
			if( FillingControl(controlName) == true)
				return;
			
			if(_events[controlName] == null){
				return;//The specified key does not exist.
			}
			
			ControlEvents events = _events[controlName] as ControlEvents;

			ControlEvent controlEvent;
			// Shared across the loop, so the user is asked at most once per change. The answer
			// also applies to later entries; for example, two entries whose target groups are both
			// changed give one prompt, and Yes updates both.
			bool save = false;
			bool asked = false;
			for(int i = 0; i < events.Count("change"); i++){
				controlEvent = events.GetEvent("change", i);
				
				switch(controlEvent.Action)	{
					case EventAction.CheckSubgroupChanges:
						// Updated is true only while Select fills this group, so changes caused by
						// filling never prompt.
						if(Group(groupName).Updated == true){// pokud je tato skupina měnení
							break;
						}
						if(Group(controlEvent.Group).Changed == true && asked == false)	{// pokud nejka na skupiny kam se chci přepnout je změněna
							asked = true;
							if(MessageBox.Show("Došlo ke změnám. Mají se tyto změny uložit ?", "Změny v datech.", MessageBoxButtons.YesNo) == DialogResult.Yes){
								save = true;
							} 
						}
						if(Group(controlEvent.Group).Changed == true && save == true)
							Update(controlEvent.Group); // aktualizuj danou skupinu (seznam - list poté provádím select)
						break;
					case EventAction.SetChangedState:
						Group(controlEvent.Group).Changed = true;
						break;
					case EventAction.SelectGroup:
						if(Control(controlName) is ListControl){
							// The param must be stored before Select so that the target group's
							// "param" parameters read the new value.
							Param(controlName, ControlValue(controlName));
						}
						Select(controlEvent.Group);
						break;
				}
			}

			// Runs after all actions, so listeners of AfterGroupListChanged see the param already
			// holding the control's current value.
			if(events.MemberOfList){
				Param(controlName, ControlValue(controlName));
				if(AfterGroupListChanged != null){
					FormFillerEventArgs args = new FormFillerEventArgs(groupName);
					AfterGroupListChanged(this, args);
				}
			}
		}
		
		/// <summary>
		/// Skipped while the control's group is being filled by Select. Otherwise it prompts once
		/// if any subgroup is Changed, and on Yes updates each changed subgroup. It then stores the
		/// control's value as a param and reselects the subgroups that react to "change".
		/// </summary>
		public void OnChangeList(object sender, EventArgs e)
		{
			string controlName = ((Control) sender).Name;
			string groupName = GroupName(controlName);

			if(Group(groupName).Updated == false) { // pokud je prováděn updat takový event vůbec neřeším
				// pokud nebylo odesláno, dotaz zda se data chtějí uložit	
				bool save = false;
			
				XPathNodeIterator groups = _navigator.Select("/form/group[@name='"+ groupName +"']/subgroup");
				while(groups.MoveNext()){
					if(Group(groups.Current.GetAttribute("name","")).Changed == true){
						save = true;
					}
				}
			
				if(save == true && MessageBox.Show("Došlo ke změnám. Mají se tyto změny uložit ?", "Změny v datech.", MessageBoxButtons.YesNo) == DialogResult.Yes){
					// The iterator was used up by the first pass and cannot be rewound, so the
					// subgroups are queried again.
					groups = _navigator.Select("/form/group[@name='"+ groupName +"']/subgroup");
					while(groups.MoveNext())
					{
						if(Group(groups.Current.GetAttribute("name","")).Changed == true){
							Update(groups.Current.GetAttribute("name",""));	
						}
					}
				}

				Param(controlName, ControlValue(controlName));
				SelectSubGroups(groupName, "change");
				if(AfterGroupListChanged != null){
					FormFillerEventArgs args = new FormFillerEventArgs(groupName);
					AfterGroupListChanged(this, args);
				}
			}
		}

		// nemá funkci - nastavuji jen do momentu než budu vědět jaký má mít funkci
		public void OnChangeItem(object sender, EventArgs e)
		{
			string controlName = ((Control) sender).Name;
		}
//---------end eventy-------------------------
		public void Select() //případně udělat private jen ve které to je spuštěno
		{
			XPathNodeIterator iterator = _navigator.Select("/form/group[@level='parent']");
			while (iterator.MoveNext())	{
				Select(iterator.Current.GetAttribute("name",""));
			}
		}

		/// <summary>
		/// Updated stays true during the fill so CheckSubgroupChanges ignores the events it
		/// triggers. A list group passes its last action to SelectList, and a type other than list,
		/// item or wrapper fills nothing but still records Select. The flags are cleared before the
		/// subgroups are filled and the event is raised. A name not in the XML throws.
		/// </summary>
		public void Select(string groupName)// provádí se select v JEDNÉ KONKRÉTNÍ SKUPINĚ
		{
			// set that's actual group was changed from last select (moving last - information about last) - looking for if
			Group(groupName).Updated = true;
			XPathNodeIterator iterator = _navigator.Select("/form/group[@name='" + groupName + "']");
			if (iterator.MoveNext())	{
				if (iterator.Current.GetAttribute("type","").Equals("list"))	{
					SelectList(iterator, LastAction(groupName));
				}
				else if (iterator.Current.GetAttribute("type","").Equals("item"))	{
					SelectItem(iterator);
				}
				else if (iterator.Current.GetAttribute("type","").Equals("wrapper"))	{
					SelectWrapper(iterator);
				}
				// Recorded after the fill, so the fill still sees the earlier action, such as
				// Insert, while later selects restore by index.
				LastAction(groupName, ActionType.Select);
			}
			else	{
				throw new ApplicationException("Chybně zadaný název skupiny - " + groupName);
			}

			// Cleared after filling, which undoes any SetChangedState actions that the fill itself
			// fired.
			Group(groupName).Changed = false;
			Group(groupName).Updated = false;

			//naplňovani podrizenych skupin
			SelectSubGroups(groupName, "select");
						
			if(AfterGroupSelected != null){
				FormFillerEventArgs args = new FormFillerEventArgs(groupName);
				AfterGroupSelected(this, args);
			}
		}

		/// <summary>
		/// Clears Changed on every group named by a "link" element of this group.
		/// </summary>
		private void LinkClearChanges(string group) //pokud se skupina synchronizuje podle nějakém kriteria klidni hned sama
		{
			XPathNodeIterator links = _navigator.Select("/form/group[@name='"+ group +"']/link");
			while(links.MoveNext()){
				string targetGroup = links.Current.GetAttribute("group","");
				Group(targetGroup).Changed = false;
			}
		}


		/// <summary>
		/// Fills each subgroup whose on-event is empty or equals eventType. For example, a subgroup
		/// with on-event="change" is refilled from OnChangeList but not from Select, which passes
		/// "select". The subgroup relations must not loop, since each Select recurses back here.
		/// </summary>
		private void SelectSubGroups(string group, string eventType)
		{
			
			XPathNodeIterator subGroups = _navigator.Select("/form/group[@name='"+ group +"']/subgroup");

			while(subGroups.MoveNext())	{
				string subGroup = subGroups.Current.GetAttribute("name","");
				string subGroupEvent = subGroups.Current.GetAttribute("on-event","");
				
				if(subGroupEvent == string.Empty || subGroupEvent.Equals(eventType) ){
					// Nothing sends the refill down FillList's default branch, which keeps the
					// value already stored in the param.
					LastAction(subGroup, ActionType.Nothing);//nevoláme předchozí naítanou akci
					Select(subGroup); //zavolám check subgroup changes - proto
				}
			}
		}

		/// <summary>
		/// Runs the group's select command before checking for a control. Only the first control is
		/// filled, with one ListItem per result row built from the attributes named by
		/// display-column and value-column. A missing attribute reads as "". Missing command or
		/// control throws.
		/// </summary>
		private void SelectList(XPathNodeIterator iterator, ActionType action)//provandím select ListControlu 
		{
			// action - důležití kvůli tomu, jestli je možno a zda se elementu vylistují
			// parametry se předávají jako pole hodnot parametrů a jako dritá proměnná jméno controlu
			XPathNodeIterator control = iterator.Current.Select("control");
			XPathNodeIterator command = iterator.Current.Select("command[@type='select']");
			if (command.MoveNext())	{
				XPathNodeIterator data = SelectCommand(command);
				if (control.MoveNext())	{
					string valueColumn = control.Current.GetAttribute("value-column","");
					string displayColumn = control.Current.GetAttribute("display-column","");
					ArrayList list = new ArrayList();
					while (data.MoveNext())	{
						list.Add( new ListItem(data.Current.GetAttribute(displayColumn,""),
													data.Current.GetAttribute(valueColumn,"")) );
					}

					FillList(control.Current.GetAttribute("name",""), list, action);
				}
				else	{
					throw new ApplicationException("Chybí control ve skupině.");
				}
			}
			else	{
				throw new ApplicationException("Chybí select command ve skupině.");
			}
		}

		/// <summary>
		/// Casts the group's first control to DataGridWrapper and passes it the same parameter
		/// array twice, first to InsertParams and then to Fill.
		/// </summary>
		private void SelectWrapper(XPathNodeIterator iterator)
		{
			XPathNodeIterator control = iterator.Current.Select("control");
			if (control.MoveNext())	{
				string name = control.Current.GetAttribute("name","");
				DataGridWrapper wrapper = Control(name) as DataGridWrapper;
				XPathNodeIterator selectChoice = iterator.Current.Select("command[@type='select']/param");
				object[] parameters = WrapperParamList(selectChoice);
				wrapper.InsertParams(parameters);
				wrapper.Fill(parameters);
			}
			else	{
				throw new ApplicationException("Chybí control ve skupině.");
			}
		}

		/// <summary>
		/// Parameters are built only when the command element has children; otherwise an empty
		/// array is passed.
		/// </summary>
		private XPathNodeIterator SelectCommand(XPathNodeIterator iterator) 
		{
			string name = iterator.Current.GetAttribute("name","");
			string xpath = iterator.Current.GetAttribute("xpath","");
			if (iterator.Current.HasChildren)	{
				object[] parameters = ParameterList(iterator.Current.Select("param"));
				return Sql.ExecToXPathIterator(name, xpath, parameters);	
			}
			else	{
				return Sql.ExecToXPathIterator(name, xpath, new object[]{});	
			}
		}

		/// <summary>
		/// Uses only the first result row: every control in the group takes the row attribute named
		/// by its value-column, formatted and written with the control's XML type and option value.
		/// A result with no rows leaves the controls unchanged.
		/// </summary>
		private void SelectItem(XPathNodeIterator iterator)
		{
			string result, columnNme;
			XPathNodeIterator item = iterator.Current.Select("control");

			XPathNodeIterator command = iterator.Current.Select("command[@type='select']");
			if (command.MoveNext())	{
				XPathNodeIterator data = SelectCommand(command);
				if (data.MoveNext()) {
					
					while(item.MoveNext()){ // může nastat více controlu ve skupině item 
						columnNme = item.Current.GetAttribute("value-column","");
						result = data.Current.GetAttribute(columnNme, "");

						// With value-type "double", input-culture "cs-CZ" and output-format
						// "0.00", the value "3,5" parses to 3.5 and becomes "3.50" under an
						// English current culture.
						result = FormatValue(result, item.Current.GetAttribute("value-type",""), item.Current.GetAttribute("output-format",""), item.Current.GetAttribute("input-culture",""));
						
						ControlValue(item.Current.GetAttribute("name",""), result, item.Current.GetAttribute("type",""), item.Current.GetAttribute("value",""));
					}
				}
			}
			else	{
				throw new ApplicationException("Chybí select command ve skupině.");
			}
		}

		// překontroluji výstupní hodnotu (čísla na double, formátování apod.)
		private string FormatValue(string value, string valueType, string format, string culture)
		{
			if(value == string.Empty){
				return value;
			}
			if(valueType == "double"){
				System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo(culture);
				return Double.Parse(value, cultureInfo).ToString(format);
			}
			return value;
		}

		//vytvoření seznamu parametrů z uzlu 
		private object[] ParameterList(XPathNodeIterator param)
		{
			object[] parameters = new object[param.Count];
			object nextValue;
			int i = 0;
			while (param.MoveNext())	{
				
				switch (param.Current.GetAttribute("type",""))	{
					case "param":
						nextValue = Param(param.Current.GetAttribute("name",""));
						break;
					case "control":
						nextValue = ControlValue(param.Current.GetAttribute("name",""));
						break;
					case "control-radio":
						nextValue = RadioValue(param.Current.Select("item"));
						break;
					default:
						nextValue = null;
						break;
				}

				if(nextValue == null || nextValue.ToString() == string.Empty){
					parameters[i] = Convert.DBNull;
				}
				else{
					string valueType = param.Current.GetAttribute("value-type","");
					if(valueType == "double"){
						parameters[i] = Convert.ToDouble(nextValue)	;
					}else{
						parameters[i] = nextValue;
					}
				}
				i++;
			}
			return parameters;
		}

		/// <summary>
		/// Builds values by the same rules as ParameterList, for the parameters of a wrapper
		/// group's select command.
		/// </summary>
		private object[] WrapperParamList(XPathNodeIterator param)
		{
			object[] parameters = new object[param.Count];
			object nextValue;
			int i = 0;
			while (param.MoveNext())	{
				string valueName = param.Current.GetAttribute("value-name","");//value name jen kvpu citelnosti
				switch (param.Current.GetAttribute("type",""))	{
					case "param":
						nextValue = Param(param.Current.GetAttribute("name",""));
						break;
					case "control":
						nextValue = ControlValue(param.Current.GetAttribute("name",""));
						break;
					case "control-radio":
						nextValue = RadioValue(param.Current.Select("item"));
						break;
					default:
						nextValue = null;
						break;
				}

				if(nextValue == null || nextValue.ToString() == string.Empty){
					parameters[i] = Convert.DBNull;
				}
				else{
					string valueType = param.Current.GetAttribute("value-type","");
					if(valueType == "double"){
						parameters[i] = Convert.ToDouble(nextValue)	;
					}else{
						parameters[i] = nextValue;
					}
				}
				i++;
			}
			return parameters;
		}


		/// <summary>
		/// Update is recorded before the command runs, so the reselect of a list group passes
		/// Update to FillList, which restores the previously selected value. Item groups are not
		/// reselected. Changed is cleared for any group type once the name is found.
		/// </summary>
		public void Update(string groupName)
		{
			XPathNodeIterator iterator = _navigator.Select("/form/group[@name='" + groupName + "']");
			if (iterator.MoveNext())	{
				LastAction(groupName, ActionType.Update);
				if (iterator.Current.GetAttribute("type","").Equals("list"))	{
					UpdateAll(iterator);
					Select(groupName); // po updatu provedu select
				}
				else if (iterator.Current.GetAttribute("type","").Equals("item"))	{
					UpdateAll(iterator);
				}
			}
			else	{
				throw new ApplicationException("Chybně zadaný název skupiny - " + groupName);
			}
			Group(groupName).Changed = false;
		}

		/// <summary>
		/// Runs only the first update command; a group without one does nothing.
		/// </summary>
		private void UpdateAll(XPathNodeIterator iterator)//upadete cálé skupiny pouze -upadate odesílá kažý control 1 hochnotu
		{
			XPathNodeIterator command = iterator.Current.Select("command[@type='update']");
			if (command.MoveNext())	{
				ExecuteCommand(command);
			}
		}
		
		private void UpdateItem(XPathNodeIterator iterator)
		{
			return;
		}

		/// <summary>
		/// Like SelectCommand, this builds parameters only when the command element has children.
		/// </summary>
		private void ExecuteCommand(XPathNodeIterator iterator)
		{
			string name = iterator.Current.GetAttribute("name","");
			if (iterator.Current.HasChildren)	{
				object[] parameters = ParameterList(iterator.Current.Select("param"));
				Sql.Execute(name, parameters);
			}
			else	{
				Sql.Execute(name, new object[]{});
			}
		}
		

		/// <summary>
		/// For list groups, runs the delete command and, if doSelect is true, refills the list.
		/// When doSelect is false, Delete stays recorded, so the next Select of this group still
		/// moves the selection up one row.
		/// </summary>
		public void Delete(string groupName, bool doSelect) //doSelect je  true pokud nachdne možnost doselectovat vše dále odtud
		{
			XPathNodeIterator iterator = _navigator.Select("/form/group[@name='" + groupName + "']");
			if (iterator.MoveNext())	{
				LastAction(groupName, ActionType.Delete);
				if (iterator.Current.GetAttribute("type","").Equals("list"))	{
					DeleteList(iterator);
					if(doSelect){
						Select(groupName); // doselectuj skupinu protože jsme prováděli delete tj.alo
					}
				}
				else if (iterator.Current.GetAttribute("type","").Equals("item"))	{
					DeleteItem(iterator);
				}
			}
			else	{
				throw new ApplicationException("Chybně zadaný název skupiny - " + groupName);
			}
		}
	
		private void DeleteList(XPathNodeIterator iterator)
		{
			XPathNodeIterator command = iterator.Current.Select("command[@type='delete']");
			if (command.MoveNext())	{
				// The delete command goes through InsertCommand, so its "output" elements are
				// applied too.
				InsertCommand(command);
			}
			else	{
				throw new ApplicationException("Chybí delete command ve skupině.");
			}
		}
		
		private void DeleteItem(XPathNodeIterator iterator)
		{
		}

		/// <summary>
		/// For list groups, runs the insert command and refills the list. Because Insert is
		/// recorded first, FillList selects the row whose value is held in the control's param; an
		/// output element whose "to" names the list control and type is "param" can set that param
		/// to the new row's value.
		/// </summary>
		public void Insert(string groupName)
		{
			XPathNodeIterator iterator = _navigator.Select("/form/group[@name='" + groupName + "']");
			if (iterator.MoveNext())	{
				LastAction(groupName, ActionType.Insert);
				if (iterator.Current.GetAttribute("type","").Equals("list"))	{
					InsertList(iterator);
					Select(groupName); // zavolání selectu - jestli to zde je  
				}
				else if (iterator.Current.GetAttribute("type","").Equals("item"))	{
					InsertItem(iterator);
				}
			}
			else	{
				throw new ApplicationException("Chybně zadaný název skupiny - " + groupName);
			}
		}
	
		private void InsertList(XPathNodeIterator iterator)
		{
			XPathNodeIterator command = iterator.Current.Select("command[@type='insert']");
			if (command.MoveNext())	{
				InsertCommand(command);
			}
			else	{
				throw new ApplicationException("Chybí insert command ve skupině.");
			}
		}
		
		private void InsertItem(XPathNodeIterator iterator)
		{
		}

		/// <summary>
		/// Parameters are built when at least one param element exists. Each output copies
		/// values[from] into a param, stored as text, or, for any other type, into _controls under
		/// "to". Every from must be a key of the result, because a missing one yields null and
		/// ToString throws. A null result skips all outputs.
		/// </summary>
		private void InsertCommand(XPathNodeIterator iterator)
		{
			string name = iterator.Current.GetAttribute("name","");
			XPathNodeIterator param = iterator.Current.Select("param");
			XPathNodeIterator output = iterator.Current.Select("output");
			ListDictionary values = null;
			if (param.Count > 0)	{
				object[] parameters = ParameterList(param);
				values = Sql.ExecuteOutput(name, parameters);
			}
			else	{
				values = Sql.ExecuteOutput(name, new object[]{});
			}

			if (values != null)	{
				while (output.MoveNext())	{
					if (output.Current.GetAttribute("type","").Equals("param"))	{
						Param(output.Current.GetAttribute("to",""), values[output.Current.GetAttribute("from","")].ToString());
					}
					else	{
						Control(output.Current.GetAttribute("to",""), values[output.Current.GetAttribute("from","")]);
					}
				}
			}
		}

		/// <summary>
		/// Chooses how the selection and the control's param are restored after rebinding,
		/// according to the group's last action.
		/// </summary>
		private void FillList(string controlName, ArrayList items, ActionType action)
		{
			ListControl control = (ListControl)Control(controlName);
			int index;
			object value;

			switch (action)	{
				case ActionType.Select:
					// Read before rebinding, which replaces the selection. For example, index 3
					// with a new list of 3 rows fails the range check, so the param becomes null
					// while the control keeps the row the rebinding chose.
					index = control.SelectedIndex;
					FillList(control, items, controlName);
					if (index != -1 && index < items.Count)	{
						control.SelectedIndex = index;
						Param(controlName, control.SelectedValue);
					}
					else	{
						Param(controlName, null);
					}
					break;
				case ActionType.Update:
					// The old value is reselected by value, so a row that moved keeps its
					// selection.
					value = control.SelectedValue;
					FillList(control, items, controlName);
					if (value != null)	{
						control.SelectedValue = value;
					}
					break;
				case ActionType.Delete:
					// Delete picks the row above the previous one. After deleting row 0 the param
					// follows the row the binding selected, and is cleared when the list is empty.
					index = control.SelectedIndex - 1;
					FillList(control, items, controlName);
					if (index >= 0)	{
						control.SelectedIndex = index;
						Param(controlName, control.SelectedValue);
					}
					else	{
						Param(controlName, control.SelectedIndex != -1 ? control.SelectedValue : null);
					}
					break;
				case ActionType.Insert:
					// The param is read before the fill, whose change actions set it to the first
					// row.
					value = Param(controlName);
					FillList(control, items, controlName);
					if (value != null)	{
						// Selects the row whose value matches the stored param, such as one set
						// from an insert command's output.
						control.SelectedValue = value;
					}
					else {
						if(control.SelectedIndex != -1){
							Param(controlName, control.SelectedValue);
						}
					}
					break;
				default: // pokud je paramerty parem control - jedná se o závislé comba
					// Reached with Nothing from SelectSubGroups: a dependent list keeps the value
					// already in its param, even when that value is forced onto the control as
					// text.
					if(Param(controlName) != null){
						value = Param(controlName);
					}else{
						value = null;
					}

					FillList(control, items, controlName);
					
					if (control.SelectedIndex != -1)	{ //byla vybrána položka - novou nastavím param hodnotu a zjistím jestli ho nesynchronizuji
						if(value != null){
							Param(controlName, value);
							control.SelectedValue = value.ToString();
						}else{
							Param(controlName, control.SelectedValue);
						}
					}
					else	{// nebyla vybrána položka - param je null - nic neprovádím
						Param(controlName, null);
					}
					break;
			}
		}
		
		/// <summary>
		/// An empty list is cleared and returns without calling OnChange. Otherwise the control is
		/// marked as filling so the change events raised by binding return early. It is bound to
		/// the ListItem properties Value and Name, made to show a selection, and unmarked. OnChange
		/// is then called once by hand so the configured actions run for the new selection exactly
		/// once.
		/// </summary>
		private void FillList(ListControl list, ArrayList items, string controlName)
		{
			if (items.Count == 0){ // pokud je seznam prázdný - vrátím null = vynuluji jej
				list.SelectedIndex = -1;
				list.DataSource = null;
				return;
			}

			FillingControl(controlName, true);
			list.DataSource = items;
			list.ValueMember = "Value";
			list.DisplayMember = "Name";
			// Mono leaves a freshly bound ListBox unselected, where .NET selects its first item.
			if (list.SelectedIndex == -1) list.SelectedIndex = 0;
			FillingControl(controlName, false);
			
			OnChange(list, null);	// pri insertu by se mělo udělat tady delegatem a vypnu deklarovanou proměnnou
		}

		// « provádím pokud usi jednodušším zpusobem změnu value listbboxu bez ovlivnění controllu
		private void FillingControl(string controlName, bool status)
		{
			if(status){
				if(!_filling.Contains(controlName))
					_filling.Add(controlName);
			}else{
				if(_filling.Contains(controlName))
					_filling.Remove(controlName);
			}
		}
		
		private bool FillingControl(string controlName)
		{
			if(_filling.Contains(controlName)){
				return true;
			}
			return false;
		}
		
		// zda se odhodil nebo nechal v tomkomkrétním objektu
		
		private void LastAction(string groupName, ActionType action) // nastaví poslední odchycenou akci
		{
			if(_actions[groupName] == null){
				_actions.Add(groupName,action);
			}else{
				_actions[groupName] = action;
			}
		}

		/// <summary>
		/// A group that never had an action recorded reads as Nothing.
		/// </summary>
		private ActionType LastAction(string groupName) // vrater poslední odchycenou akci
		{
			if(_actions[groupName] == null){
				return ActionType.Nothing;//nemám poslední akci - nemělo by asi nasat tady se nebude 
			}
			return (ActionType) _actions[groupName];
		}
	
		/// <summary>
		/// Makes the group's next Select restore its selection by index, replacing any recorded
		/// Insert, Update or Delete behaviour.
		/// </summary>
		public void ResetLastAction(string groupName)
		{
			LastAction(groupName, ActionType.Select);
		}
	
//------------------ end private/publc fukce--------------------------------------------
	
	private enum ActionType	{
			Nothing, Select, Insert, Update, Delete
		}
}


/// <summary>
/// Carries the name of the group whose selection or list value changed to AfterGroupSelected and
/// AfterGroupListChanged listeners.
/// </summary>
public class FormFillerEventArgs : EventArgs
	{
		private string groupName;

		public FormFillerEventArgs(string groupName) : base()
		{
			this.groupName = groupName;
		}

		public string Group {
			get {
				return groupName;
			}
		}
	}



}
