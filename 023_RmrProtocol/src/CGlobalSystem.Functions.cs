/*
 * Resolves location-ID paths and property IDs against a global system object and its children, and
 * checks the allowed ranges of its fields. SetLocationNodes builds this object's LocationID by
 * appending its own node to a parent chain, then pushes the chain to the SNMP settings and every
 * command, so it must run before any path can match. Path lookups compare a prefix against that
 * LocationID and either act on this object or hand the path to the SNMP settings and then the
 * commands, in that order.
 */
namespace RmrProtocol {
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	public partial class CGlobalSystem : IGlobalSystem, INotifyPropertyChanged {
		#region Functions
		public virtual void SetLocationNodes(CIDNode[] nodes, Boolean addNode = true) {
			if(addNode) {
				CIDNode myNode = new CIDNode();
				myNode.ObjectID = this.ID;
				myNode.Type = (ushort)Constants.EObjects.GlobalSystem;
				
				// The new array is one longer than the parent chain and this object's node goes
				// last. For example, a two-node parent chain gives three nodes and Count 3, stored
				// as a Byte.
				CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
				
				for(Int32 i = 0; i < nodes.Length; ++i) {
					newNodes[i] = nodes[i];
				}
				
				newNodes[newNodes.Length - 1] = myNode;
				
				this.LocationID.VersionNumber = 1;
				this.LocationID.Count = (Byte)newNodes.Length;
				this.LocationID.IDNode = newNodes;
				
				// TotalSize comes from the payload length that GetPayloadData computes for the new
				// chain, so it must be read after IDNode and Count are set.
				C1Packet.SPayload p;
				this.LocationID.GetPayloadData(out p);
				this.LocationID.TotalSize = p.Header.PayloadLength;
			}
			
			// Children get the finished chain with addNode true, so each appends its own node
			// below this one. With addNode false, the existing LocationID is passed down
			// unchanged.
			_SNMP.SetLocationNodes(this.LocationID.IDNode, true);
			foreach(CCommand command in _CommandList) {
				command.SetLocationNodes(this.LocationID.IDNode, true);
			}
		}
		
		/// <summary>
		/// Returns this object when the path equals its LocationID and asks the children when the
		/// path is longer and starts with it. A shorter path or any differing node gives null.
		/// </summary>
		public virtual Object GetLocalObject(CLocationID locationid) {
			Object obj = null;
			
			if(LocationID.Count <= locationid.Count) {
				bool match = true;
				// Every node up to this object's depth must be equal. The loop keeps running after
				// a mismatch, but match stays false.
				for(ushort i = 0; i < LocationID.Count; ++i) {
					if(!LocationID.IDNode[i].Equals(locationid.IDNode[i])) {
						match = false;
					}
				}
				
				if(match) {
					if(locationid.Count > LocationID.Count) {
						obj = GetLocalObjectFromChild(locationid);
					}
					else {
						obj = this;
					}
				}
			}
			
			return obj;
		}
		
		/// <summary>
		/// Uses the same path matching as GetLocalObject. At this object's own depth, only a
		/// CGlobalSystem is accepted, and its values are copied in through SetValues.
		/// </summary>
		public virtual bool SetLocalObject(CLocationID locationid, Object obj) {
			bool done = false;
			
			if(LocationID.Count <= locationid.Count) {
				bool match = true;
				for(ushort i = 0; i < LocationID.Count; ++i) {
					if(!LocationID.IDNode[i].Equals(locationid.IDNode[i])) {
						match = false;
					}
				}
				
				if(match) {
					if(locationid.Count > LocationID.Count) {
						done = SetLocalObjectToChild(locationid, obj);
					}
					else {
						if(obj is CGlobalSystem) {
							SetValues((CGlobalSystem)obj);
							done = true;
						}
					}
				}
			}
			
			return done;
		}
		
		/// <summary>
		/// Returns null when the path resolves to nothing or the property ID has no case here.
		/// Paths that land on the SNMP settings or a command are answered by that object's
		/// GetValue.
		/// </summary>
		public virtual Object GetValue(CLocationID locationid, UInt32 propertyid) {
			Object obj = null;
			Object target = GetLocalObject(locationid);
			
			if(target != null) {
				if(target is CGlobalSystem) {
					switch(propertyid) {
						case 154:
							obj = this.ID;
							break;
							
						case 65667:
							obj = CountryString;
							break;
							
						case 65668:
							obj = StateString;
							break;
							
						case 65669:
							obj = CityString;
							break;
							
						case 65670:
							obj = CompanyString;
							break;
							
						case 65671:
							obj = BuildingString;
							break;
							
						case 65672:
							obj = RegionString;
							break;
					}
				}
				else if(target is CSNMPSettings) {
					obj = ((CSNMPSettings)target).GetValue(locationid, propertyid);
				}
				else if(target is CCommand) {
					obj = ((CCommand)target).GetValue(locationid, propertyid);
				}
			}
			
			return obj;
		}
		
		/// <summary>
		/// Writes go through the public properties. Convert.ToUInt32 can throw for values it cannot
		/// convert, and the exception reaches the caller.
		/// </summary>
		public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, Object value) {
			bool done = false;
			Object obj = null;
			obj = GetLocalObject(locationid);
			
			if(obj != null) {
				if(obj is CGlobalSystem) {
					switch(propertyid) {
						case 154:
							this.ID = Convert.ToUInt32(value);
							break;
							
						case 65667:
							CountryString = Convert.ToString(value);
							break;
							
						case 65668:
							StateString = Convert.ToString(value);
							break;
							
						case 65669:
							CityString = Convert.ToString(value);
							break;
							
						case 65670:
							CompanyString = Convert.ToString(value);
							break;
							
						case 65671:
							BuildingString = Convert.ToString(value);
							break;
							
						case 65672:
							RegionString = Convert.ToString(value);
							break;
					}
					
					// Set for any property ID once the target is a CGlobalSystem, including IDs
					// that match no case above.
					done = true;
				}
				else if(obj is CSNMPSettings) {
					done = ((CSNMPSettings)obj).SetValue(locationid, propertyid, value);
				}
				else if(obj is CCommand) {
					done = ((CCommand)obj).SetValue(locationid, propertyid, value);
				}
			}
			
			return done;
		}
		
		/// <summary>
		/// Accepts IDs from 0 up to 0xFFFFFF00 inclusive; for example, 0xFFFFFF01 returns false.
		/// </summary>
		protected bool IsValidID(UInt32 id) {
			bool valid = true;
			
			if(id < 0x00000000 || id > 0xFFFFFF00) {
				valid = false;
			}
			else if((id - 0x00000000) % 1 != 0 && id != 0xFFFFFF00) {
				valid = false;
			}
			
			return valid;
		}
		
		/// <summary>
		/// All six string checks share one rule: the string is non-null and 1 to 64 characters
		/// long, so an empty string is rejected.
		/// </summary>
		protected bool IsValidCountryString(String countrystring) {
			bool valid = true;
			
			if(countrystring == null || countrystring.Length < 1 || countrystring.Length > 64) {
				valid = false;
			}
			
			return valid;
		}
		
		protected bool IsValidStateString(String statestring) {
			bool valid = true;
			
			if(statestring == null || statestring.Length < 1 || statestring.Length > 64) {
				valid = false;
			}
			
			return valid;
		}
		
		protected bool IsValidCityString(String citystring) {
			bool valid = true;
			
			if(citystring == null || citystring.Length < 1 || citystring.Length > 64) {
				valid = false;
			}
			
			return valid;
		}
		
		protected bool IsValidCompanyString(String companystring) {
			bool valid = true;
			
			if(companystring == null || companystring.Length < 1 || companystring.Length > 64) {
				valid = false;
			}
			
			return valid;
		}
		
		protected bool IsValidBuildingString(String buildingstring) {
			bool valid = true;
			
			if(buildingstring == null || buildingstring.Length < 1 || buildingstring.Length > 64) {
				valid = false;
			}
			
			return valid;
		}
		
		protected bool IsValidRegionString(String regionstring) {
			bool valid = true;
			
			if(regionstring == null || regionstring.Length < 1 || regionstring.Length > 64) {
				valid = false;
			}
			
			return valid;
		}
		
		public bool SNMPEquals(CSNMPSettings other){
			bool equal = true;
			
			equal = _SNMP.Equals(other);
			
			return equal;
		}
		public bool CommandListEquals(CCommand[] other){
			// Throws if other is null, because its Length is read first.
			bool equal = other.Length == _CommandList.Length;
			
			// Lists of different length are unequal; otherwise compares element by element and
			// stops at the first mismatch. Two empty lists give true.
			for(int i = 0; equal && i < other.Length; ++i) {
				equal = _CommandList[i].Equals(other[i]);
				if(equal == false) {
					break;
				}
			}
			
			return equal;
		}
		public bool LocationIDEquals(CLocationID other){
			bool equal = true;
			
			equal = _LocationID.Equals(other);
			
			return equal;
		}
		#endregion
		
		#region Private Members
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SGlobalSystem {
			public UInt32 ID;
			public String CountryString;
			public String StateString;
			public String CityString;
			public String CompanyString;
			public String BuildingString;
			public String RegionString;
		};
		#endregion
		#region Protected Members
		/// <summary>
		/// Searches the SNMP settings first and then the commands in list order. The first non-null
		/// result wins, so an earlier child shadows a later one for the same path.
		/// </summary>
		protected virtual Object GetLocalObjectFromChild(CLocationID locationid) {
			Object obj = null;
			
			if(obj == null) {
				obj = _SNMP.GetLocalObject(locationid);
			}
			
			if(obj == null) {
				for(int i = 0; i < _CommandList.Length; ++i) {
					obj = _CommandList[i].GetLocalObject(locationid);
					if(obj != null) {
						break;
					}
				}
			}
			
			return obj;
		}
		
		/// <summary>
		/// Offers the object to the SNMP settings first and then to each command, stopping at the
		/// first one that accepts it.
		/// </summary>
		protected virtual bool SetLocalObjectToChild(CLocationID locationid, Object obj) {
			bool done = false;
			
			if(!done) {
				done = _SNMP.SetLocalObject(locationid, obj);
			}
			
			if(!done) {
				for(int i = 0; i < _CommandList.Length; ++i) {
					done = _CommandList[i].SetLocalObject(locationid, obj);
					if(done) {
						break;
					}
				}
			}
			
			return done;
		}
		#endregion

		#region INotifyPropertyChanged
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises the event only when at least one handler is attached.
		/// </summary>
		protected void OnPropertyChanged(string name) {
			if(PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion
	}
}
