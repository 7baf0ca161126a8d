/*
 * Holds one immutable event record: a group name, an EventAction and a source type string, set
 * once by the constructor and exposed read-only.
 */
using System;

namespace SOLNOVO
{
    public class ControlEvent
    {
        private EventAction action;

        private string group;

        private string sourceType;

        /// <summary>
        /// Values are stored as given with no null checks, and no member changes them later.
        /// </summary>
        public ControlEvent(string group, EventAction action, string sourceType)
        {
            this.group = group;
            this.action = action;
            this.sourceType = sourceType;
        }

        public string Group
        {
            get { return group; }
        }

        public EventAction Action
        {
            get { return action; }
        }

        public string SourceType
        {
            get { return sourceType; }
        }
    }
}
