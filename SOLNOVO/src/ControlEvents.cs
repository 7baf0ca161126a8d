/*
 * Collects the actions configured for one control's events, keyed by lowercased event type, with
 * each type holding an ordered list of ControlEvent entries. AddEvent returns true only for the
 * first entry of a type, so a caller can attach one handler per type. Count and GetEvent then let
 * that handler walk the entries in the order they were added.
 */
using System;
using System.Collections;
using System.Collections.Specialized;


namespace SOLNOVO{
	//FormFiller_ControlEvents

	public class ControlEvents
	{
		private HybridDictionary events; //ControlEvent
		/// <summary>
		/// Set once any entry comes from a group whose type is "list" in any letter case; nothing
		/// here clears it again.
		/// </summary>
		private bool memberOfList;
			
		public ControlEvents()
		{
			events = new HybridDictionary();
		}

		public bool AddEvent(string type, string sourceType, string action, string group)
		{
			bool newType = false;
			if(sourceType.ToLower().Equals("list")){
				memberOfList = true;
			}
			
			ArrayList events;
			if(this.events[type.ToLower()] == null)	{
				newType = true;
				events = new ArrayList();
				this.events[type.ToLower()] = events;
			}
			else	{
				events = this.events[type.ToLower()] as ArrayList;
			}

			EventAction eventAction = EventAction.Nothing;
			if(action == "check-subgroup-changes"){
				eventAction = EventAction.CheckSubgroupChanges;
			}else if(action == "set-changed-state"){
				eventAction = EventAction.SetChangedState;
			}else if(action == "select-group"){
				eventAction = EventAction.SelectGroup;
			}
			events.Add((new ControlEvent(group, eventAction,sourceType)));
			return newType;
		}

		public int Count(string type)
		{
			if(events[type] == null)
				return 0;
			return ((ArrayList) events[type]).Count;
		}

		public ControlEvent GetEvent(string type, int number)
		{
			if(events[type] == null)
				return null;
			return ((ArrayList) events[type])[number] as ControlEvent;
		}

		public bool MemberOfList{
			get{
				return memberOfList;
			}
		}
	}
}
