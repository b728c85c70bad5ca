/*
 * Describes what a command supports: three flags fixed at construction and optional lists of
 * object and property type ids to exclude; the subclasses add a destination-group flag or a map
 * from filter types to flow types.
 */
namespace PriveVel
{
	using System;
	using System.Collections.Generic;
	using PriveVel;

	public class CmdCapabilities : ICommandCapability
	{
		/// <summary>
		/// Stays null until the first exclusion is added, so readers must treat null as no
		/// exclusions; duplicate ids are kept.
		/// </summary>
		protected List<UInt32> _excludedObjTypes;
		protected List<UInt32> _excludedPropertyTypes;

		/// <summary>
		/// Leaves every flag false and both exclusion lists null.
		/// </summary>
		public CmdCapabilities() { }
		public CmdCapabilities(bool multiloc, bool grpInSrc, bool allowMultipleProperties) : this()
		{
			MultiLocation = multiloc;
			GroupsInSrcLocation = grpInSrc;
			AllowMultipleProperties = allowMultipleProperties;
		}

		public bool MultiLocation { get; protected set; }

		public bool GroupsInSrcLocation { get; protected set; }

		public bool AllowMultipleProperties { get; protected set; }

		public void AddObjectTypeToExclude(UInt32 objTypeId)
		{
			if (_excludedObjTypes == null)
			{
				_excludedObjTypes = new List<uint>();
			}
			_excludedObjTypes.Add(objTypeId);
		}

		public void AddPropertyTypeToExclude(UInt32 propertyTypeId)
		{
			if (_excludedPropertyTypes == null)
			{
				_excludedPropertyTypes = new List<uint>();
			}
			_excludedPropertyTypes.Add(propertyTypeId);
		}
	}

	public class MultiLocationCapability : CmdCapabilities, IMultiLocCapability
	{
		/// <summary>
		/// Arguments map by position: copyOption sets MultiLocation, assignOption
		/// GroupsInSrcLocation, queryOption AllowMultipleProperties, and disableOption
		/// GroupsInDestLocation.
		/// </summary>
		public MultiLocationCapability(bool copyOption, bool assignOption,
			bool queryOption, bool disableOption)
			: base(copyOption, assignOption, queryOption)
		{
			GroupsInDestLocation = disableOption;
		}

		public bool GroupsInDestLocation { get; protected set; }
	}

	public class FilterLocationCapabiility : CmdCapabilities, IFilterCapability
	{
		public FilterLocationCapabiility(bool multiloc, bool grpInSrc,
			bool allowMultipleProperties, Dictionary<FilterTypes, IOFlowType> filterFlowTypes)
			: base(multiloc, grpInSrc, allowMultipleProperties)
		{
			// Keeps the caller's dictionary instance, so later changes to it show through here.
			FilterFlowTypes = filterFlowTypes;
		}

		public Dictionary<FilterTypes, IOFlowType> FilterFlowTypes { get; protected set; }
	}
}
