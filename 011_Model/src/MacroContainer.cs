/*
 * Keeps an observable list of Macro objects, finding them by MacroId with a linear scan. AddMacro
 * refuses a duplicate ID. The list can be loaded from XML by building a Macro from each child
 * element. Serialize writes each macro's element under one MacroContainer element. GetNextId hands
 * out one more than the highest ID in use.
 */
using Common.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace Model
{
    public class MacroContainer :  ObservableCollection<Macro>, ISerialize
    {
        public MacroContainer() { }

        public MacroContainer(XElement macroContainerElement)
        {
            foreach (XElement macro in macroContainerElement.Elements())
            {
                this.Add(new Macro(macro));
            }
        }

        public void AddMacro(Macro m)
        {
            // A macro whose ID is already present is ignored silently, and the existing one stays.
            if (!ContainsMacro(m.MacroId))
                this.Add(m);
        }

        public void RemoveMacro(uint id)
        {
            Macro m = FindMacro(id);
            if (m != null)
                this.Remove(m);
        }

        public Boolean RemoveMacro(Macro m)
        {
            if (this.Contains(m))
            {
                this.Remove(m);
                return true;
            }
            return false;
        }

        public XElement Serialize()
        {
            List<XElement> macros = new List<XElement>();
            foreach(Macro m in this)
            {
                macros.Add(m.Serialize());
            }
            return new XElement("MacroContainer", macros);
        }

        internal Macro FindMacro(uint p)
        {
            // Returns the first macro with the ID, or null if none matches.
            IEnumerable<Macro> foundMacros = this.Where(m => m.MacroId == p);
            if(foundMacros.Count() > 0)
            {
                Macro macro = foundMacros.First();
                if (macro != null)
                    return macro;
            }
            return null;
        }

        /// <summary>
        /// Gaps are not reused: IDs 1, 2 and 5 give 6, and an empty container gives 1.
        /// </summary>
        internal UInt32 GetNextId()
        {
            if (this.Count() > 0)
            {
                return this.Cast<Macro>().Select(m => m.MacroId).Max() + 1;
            }
            else
                return 1;
        }

        internal Boolean ContainsMacro(uint p)
        {
            return FindMacro(p) != null;
        }

        protected void RaiseCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedAction action, Macro m)
        {
            System.Collections.Specialized.NotifyCollectionChangedEventArgs cce = new System.Collections.Specialized.NotifyCollectionChangedEventArgs(action, m);
            OnCollectionChanged(cce);
        }
    }
}
