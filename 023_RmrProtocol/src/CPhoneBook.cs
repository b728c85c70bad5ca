/*
 * Models a phone book as a 32-bit ID, a fixed set of 50 CPhoneBookEntry children and a CLocationID
 * path, and converts it to and from a C1Packet payload of type PhoneBook. GetPayloadData writes
 * the ID as four bytes, then each entry's serialized payload in index order, then the LocationID
 * payload. SetPayloadData reads that same sequence back with a running offset, so the two methods
 * must keep the same order. SetLocationNodes builds this book's path by appending one node to a
 * parent path and passes it down to the entries; GetLocalObject, SetLocalObject, GetValue and
 * SetValue then match a requested path against it as a prefix to reach this book or one of its
 * entries. Serialization, Equals and SetLocationNodes dereference all 50 slots, so they rely on no
 * slot being null, which the constructor and SetDefaultValues ensure.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace RmrProtocol
{
	/// <summary>
	/// Of the values held here, only the ID reports changes through PropertyChanged. Replacing
	/// entries or the LocationID raises no event.
	/// </summary>
	public class CPhoneBook : IPhoneBook, INotifyPropertyChanged
	{
		#region struct
		/// <summary>
		/// Sequential layout with Pack=1 keeps the fields in declared order with no padding, so
		/// with a single UInt32 the struct is 4 bytes. Serialization does not marshal this struct;
		/// it writes the ID with BitConverter instead.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack=1)]
		private struct SPhoneBook
		{
			public UInt32 ID;
		}
		#endregion

		#region member variable
		/// <summary>
		/// Holds the book's ID. The ID property reads and writes it, while Equals, IsValid and
		/// GetPayloadData read _PhoneBook.ID directly and skip the property.
		/// </summary>
		private SPhoneBook _PhoneBook = new SPhoneBook();
		/// <summary>
		/// The capacity of 50 is also written as a literal in GetPhoneBookEntry and
		/// SetPhoneBookEntry, and in the per-index statements of the constructor, SetDefaultValues,
		/// SetValues, Equals and the payload methods. Changing the size means editing every one of
		/// those places.
		/// </summary>
		private CPhoneBookEntry[] _PhoneBookEntry = new CPhoneBookEntry[50];
		/// <summary>
		/// This book's path from the root. It is rebuilt by SetLocationNodes and compared node by
		/// node when resolving requests in GetLocalObject and SetLocalObject.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();
		#endregion

		#region constructor/destructor
		/// <summary>
		/// Fills every slot from 0 to 49 before SetDefaultValues runs, so the resets and per-entry
		/// ID assignments there never meet a null slot.
		/// </summary>
		public CPhoneBook()
		{
			_PhoneBookEntry[0] = new CPhoneBookEntry();
			_PhoneBookEntry[1] = new CPhoneBookEntry();
			_PhoneBookEntry[2] = new CPhoneBookEntry();
			_PhoneBookEntry[3] = new CPhoneBookEntry();
			_PhoneBookEntry[4] = new CPhoneBookEntry();
			_PhoneBookEntry[5] = new CPhoneBookEntry();
			_PhoneBookEntry[6] = new CPhoneBookEntry();
			_PhoneBookEntry[7] = new CPhoneBookEntry();
			_PhoneBookEntry[8] = new CPhoneBookEntry();
			_PhoneBookEntry[9] = new CPhoneBookEntry();
			_PhoneBookEntry[10] = new CPhoneBookEntry();
			_PhoneBookEntry[11] = new CPhoneBookEntry();
			_PhoneBookEntry[12] = new CPhoneBookEntry();
			_PhoneBookEntry[13] = new CPhoneBookEntry();
			_PhoneBookEntry[14] = new CPhoneBookEntry();
			_PhoneBookEntry[15] = new CPhoneBookEntry();
			_PhoneBookEntry[16] = new CPhoneBookEntry();
			_PhoneBookEntry[17] = new CPhoneBookEntry();
			_PhoneBookEntry[18] = new CPhoneBookEntry();
			_PhoneBookEntry[19] = new CPhoneBookEntry();
			_PhoneBookEntry[20] = new CPhoneBookEntry();
			_PhoneBookEntry[21] = new CPhoneBookEntry();
			_PhoneBookEntry[22] = new CPhoneBookEntry();
			_PhoneBookEntry[23] = new CPhoneBookEntry();
			_PhoneBookEntry[24] = new CPhoneBookEntry();
			_PhoneBookEntry[25] = new CPhoneBookEntry();
			_PhoneBookEntry[26] = new CPhoneBookEntry();
			_PhoneBookEntry[27] = new CPhoneBookEntry();
			_PhoneBookEntry[28] = new CPhoneBookEntry();
			_PhoneBookEntry[29] = new CPhoneBookEntry();
			_PhoneBookEntry[30] = new CPhoneBookEntry();
			_PhoneBookEntry[31] = new CPhoneBookEntry();
			_PhoneBookEntry[32] = new CPhoneBookEntry();
			_PhoneBookEntry[33] = new CPhoneBookEntry();
			_PhoneBookEntry[34] = new CPhoneBookEntry();
			_PhoneBookEntry[35] = new CPhoneBookEntry();
			_PhoneBookEntry[36] = new CPhoneBookEntry();
			_PhoneBookEntry[37] = new CPhoneBookEntry();
			_PhoneBookEntry[38] = new CPhoneBookEntry();
			_PhoneBookEntry[39] = new CPhoneBookEntry();
			_PhoneBookEntry[40] = new CPhoneBookEntry();
			_PhoneBookEntry[41] = new CPhoneBookEntry();
			_PhoneBookEntry[42] = new CPhoneBookEntry();
			_PhoneBookEntry[43] = new CPhoneBookEntry();
			_PhoneBookEntry[44] = new CPhoneBookEntry();
			_PhoneBookEntry[45] = new CPhoneBookEntry();
			_PhoneBookEntry[46] = new CPhoneBookEntry();
			_PhoneBookEntry[47] = new CPhoneBookEntry();
			_PhoneBookEntry[48] = new CPhoneBookEntry();
			_PhoneBookEntry[49] = new CPhoneBookEntry();
			// SetDefaultValues is virtual, so if a derived class overrides it, that override runs
			// here before the derived class's own constructor body has executed.
			SetDefaultValues();
		}
		/// <summary>
		/// Runs the default constructor first, so all slots exist with default values, and then
		/// takes the source's values through SetValues. The entries and LocationID are then the
		/// source's own objects, so the two books share them. A null source throws a
		/// NullReferenceException in SetValues.
		/// </summary>
		public CPhoneBook(CPhoneBook phonebook) :
			this()
		{
			SetValues(phonebook);
		}
		~CPhoneBook()
		{
		}
		#endregion

		#region accessor
		/// <summary>
		/// The setter checks the value with IsValidID and silently ignores a rejected value: no
		/// exception and no event. For example, assigning 4294967295 leaves the stored ID unchanged
		/// because it exceeds 4294967040.
		/// </summary>
		public UInt32 ID
		{
			get
			{
				return _PhoneBook.ID;
			}
			set
			{// 유효한 값인지 검사한다.
				if (IsValidID(value) == true)
				{
					_PhoneBook.ID = value;

					// Raised for every accepted assignment, including one that stores the value
					// already held.
					OnPropertyChanged("ID");
				}
			}
		}
		/// <summary>
		/// The getter returns the internal array itself, not a copy. Writing to an element of the
		/// returned array changes this book directly, and SetValues and SetPayloadData rely on
		/// this.
		/// </summary>
		public CPhoneBookEntry[] PhoneBookEntry
		{
			get
			{
				return _PhoneBookEntry;
			}
			set
			{
				// Allocates a fresh array of the current length (50) and copies the given elements
				// into it from index 0. A longer array makes CopyTo throw an ArgumentException; a
				// shorter one leaves the remaining slots null until SetDefaultValues recreates
				// them. A null value makes CopyTo throw after the field has already been replaced
				// by the empty array.
				_PhoneBookEntry = new CPhoneBookEntry[_PhoneBookEntry.Length];
				// 숫자는 중요한 의미는 없고, 배열의 개수를 참조해서 값들을 넣어주는 작업을 하고 있습니다.
				value.CopyTo(_PhoneBookEntry, 0);
			}
		}
		/// <summary>
		/// Returns the stored reference for indexes 0 to 49 and null otherwise. Because index is
		/// unsigned, only the upper bound can reject it: GetPhoneBookEntry(50) returns null.
		/// </summary>
		public CPhoneBookEntry GetPhoneBookEntry(UInt32 index)
		{
			CPhoneBookEntry obj = null;

			if(( 0 <= index ) && ( index < 50))
			{
				obj = _PhoneBookEntry[index];
			}

			return obj;
		}
		/// <summary>
		/// Stores the given reference as is, null included, and returns false only when index is 50
		/// or more. The entry's ID and location path are not adjusted to the slot, so call
		/// SetLocationNodes again if the new entry must be reachable by path.
		/// </summary>
		public bool SetPhoneBookEntry(UInt32 index, CPhoneBookEntry phonebookentry)
		{
			bool flag = false;

			if(( 0 <= index ) && ( index < 50))
			{				
				_PhoneBookEntry[index] = phonebookentry;
				flag = true;
			}

			return flag;
		}
		/// <summary>
		/// The setter swaps the reference without validation or event. GetLocalObject and
		/// SetLocalObject compare against whatever object is stored here.
		/// </summary>
		public CLocationID LocationID
		{
			get
			{
				return _LocationID;
			}
			set
			{
				_LocationID = value;
			}
		}
		#endregion

		#region static attribute
		/// <summary>
		/// The same upper bound, 4294967040, is written as a literal in IsValidID; the two must
		/// change together.
		/// </summary>
		public static UInt32 ID_Max
		{
			get
			{
				return 4294967040;
			}
		}
		/// <summary>
		/// Matches the lower bound checked in IsValidID. Since ID is unsigned, no smaller value can
		/// be stored.
		/// </summary>
		public static UInt32 ID_Min
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// SetDefaultValues assigns the literal 0 to ID and does not read this property, so the two
		/// are kept in step by hand.
		/// </summary>
		public static UInt32 ID_Default
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// Step and precision of the ID are both 1, and IsValidID uses 1 as its step, so every
		/// whole number in range is accepted.
		/// </summary>
		public static UInt32 ID_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte ID_Precision
		{
			get
			{
				return 1;
			}
		}
		/// <summary>
		/// The ID setter has no read-only check of its own; this flag only reports the value to
		/// callers that read it.
		/// </summary>
		public static bool ID_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static UInt32 ID_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// Descriptive text reported for the ID; no code here reads it.
		/// </summary>
		public static string ID_Description
		{
			get
			{
				return "ID is a value that will uniquely identify an object.";
			}
		}
		/// <summary>
		/// GetValue and SetValue switch on the literal 154, not on this property, so a change here
		/// must be repeated in both switches.
		/// </summary>
		public static UInt32 ID_PropertyID
		{
			get
			{
				return 154;				
			}
		}
		#endregion

		#region virtual function
		/// <summary>
		/// Resets the ID to 0 through the setter, which passes validation and raises
		/// PropertyChanged. Each slot 0 to 49 is then recreated if null, reset, and given its own
		/// index as ID, so entry k ends with ID k. Finally the LocationID is reset.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			ID = 0;
			// This check repairs slots left null by the PhoneBookEntry setter or by
			// SetPhoneBookEntry(index, null), so after this method no slot is null.
			if (_PhoneBookEntry[0] == null)
				_PhoneBookEntry[0] = new CPhoneBookEntry();
			_PhoneBookEntry[0].SetDefaultValues();
			// The entry ID is assigned after the entry's own SetDefaultValues, so the entry's
			// reset cannot overwrite the index-based ID. The PhoneBookEntry getter returns the
			// same array as _PhoneBookEntry.
			PhoneBookEntry[0].ID = 0;
			if (_PhoneBookEntry[1] == null)
				_PhoneBookEntry[1] = new CPhoneBookEntry();
			_PhoneBookEntry[1].SetDefaultValues();
			PhoneBookEntry[1].ID = 1;
			if (_PhoneBookEntry[2] == null)
				_PhoneBookEntry[2] = new CPhoneBookEntry();
			_PhoneBookEntry[2].SetDefaultValues();
			PhoneBookEntry[2].ID = 2;
			if (_PhoneBookEntry[3] == null)
				_PhoneBookEntry[3] = new CPhoneBookEntry();
			_PhoneBookEntry[3].SetDefaultValues();
			PhoneBookEntry[3].ID = 3;
			if (_PhoneBookEntry[4] == null)
				_PhoneBookEntry[4] = new CPhoneBookEntry();
			_PhoneBookEntry[4].SetDefaultValues();
			PhoneBookEntry[4].ID = 4;
			if (_PhoneBookEntry[5] == null)
				_PhoneBookEntry[5] = new CPhoneBookEntry();
			_PhoneBookEntry[5].SetDefaultValues();
			PhoneBookEntry[5].ID = 5;
			if (_PhoneBookEntry[6] == null)
				_PhoneBookEntry[6] = new CPhoneBookEntry();
			_PhoneBookEntry[6].SetDefaultValues();
			PhoneBookEntry[6].ID = 6;
			if (_PhoneBookEntry[7] == null)
				_PhoneBookEntry[7] = new CPhoneBookEntry();
			_PhoneBookEntry[7].SetDefaultValues();
			PhoneBookEntry[7].ID = 7;
			if (_PhoneBookEntry[8] == null)
				_PhoneBookEntry[8] = new CPhoneBookEntry();
			_PhoneBookEntry[8].SetDefaultValues();
			PhoneBookEntry[8].ID = 8;
			if (_PhoneBookEntry[9] == null)
				_PhoneBookEntry[9] = new CPhoneBookEntry();
			_PhoneBookEntry[9].SetDefaultValues();
			PhoneBookEntry[9].ID = 9;
			if (_PhoneBookEntry[10] == null)
				_PhoneBookEntry[10] = new CPhoneBookEntry();
			_PhoneBookEntry[10].SetDefaultValues();
			PhoneBookEntry[10].ID = 10;
			if (_PhoneBookEntry[11] == null)
				_PhoneBookEntry[11] = new CPhoneBookEntry();
			_PhoneBookEntry[11].SetDefaultValues();
			PhoneBookEntry[11].ID = 11;
			if (_PhoneBookEntry[12] == null)
				_PhoneBookEntry[12] = new CPhoneBookEntry();
			_PhoneBookEntry[12].SetDefaultValues();
			PhoneBookEntry[12].ID = 12;
			if (_PhoneBookEntry[13] == null)
				_PhoneBookEntry[13] = new CPhoneBookEntry();
			_PhoneBookEntry[13].SetDefaultValues();
			PhoneBookEntry[13].ID = 13;
			if (_PhoneBookEntry[14] == null)
				_PhoneBookEntry[14] = new CPhoneBookEntry();
			_PhoneBookEntry[14].SetDefaultValues();
			PhoneBookEntry[14].ID = 14;
			if (_PhoneBookEntry[15] == null)
				_PhoneBookEntry[15] = new CPhoneBookEntry();
			_PhoneBookEntry[15].SetDefaultValues();
			PhoneBookEntry[15].ID = 15;
			if (_PhoneBookEntry[16] == null)
				_PhoneBookEntry[16] = new CPhoneBookEntry();
			_PhoneBookEntry[16].SetDefaultValues();
			PhoneBookEntry[16].ID = 16;
			if (_PhoneBookEntry[17] == null)
				_PhoneBookEntry[17] = new CPhoneBookEntry();
			_PhoneBookEntry[17].SetDefaultValues();
			PhoneBookEntry[17].ID = 17;
			if (_PhoneBookEntry[18] == null)
				_PhoneBookEntry[18] = new CPhoneBookEntry();
			_PhoneBookEntry[18].SetDefaultValues();
			PhoneBookEntry[18].ID = 18;
			if (_PhoneBookEntry[19] == null)
				_PhoneBookEntry[19] = new CPhoneBookEntry();
			_PhoneBookEntry[19].SetDefaultValues();
			PhoneBookEntry[19].ID = 19;
			if (_PhoneBookEntry[20] == null)
				_PhoneBookEntry[20] = new CPhoneBookEntry();
			_PhoneBookEntry[20].SetDefaultValues();
			PhoneBookEntry[20].ID = 20;
			if (_PhoneBookEntry[21] == null)
				_PhoneBookEntry[21] = new CPhoneBookEntry();
			_PhoneBookEntry[21].SetDefaultValues();
			PhoneBookEntry[21].ID = 21;
			if (_PhoneBookEntry[22] == null)
				_PhoneBookEntry[22] = new CPhoneBookEntry();
			_PhoneBookEntry[22].SetDefaultValues();
			PhoneBookEntry[22].ID = 22;
			if (_PhoneBookEntry[23] == null)
				_PhoneBookEntry[23] = new CPhoneBookEntry();
			_PhoneBookEntry[23].SetDefaultValues();
			PhoneBookEntry[23].ID = 23;
			if (_PhoneBookEntry[24] == null)
				_PhoneBookEntry[24] = new CPhoneBookEntry();
			_PhoneBookEntry[24].SetDefaultValues();
			PhoneBookEntry[24].ID = 24;
			if (_PhoneBookEntry[25] == null)
				_PhoneBookEntry[25] = new CPhoneBookEntry();
			_PhoneBookEntry[25].SetDefaultValues();
			PhoneBookEntry[25].ID = 25;
			if (_PhoneBookEntry[26] == null)
				_PhoneBookEntry[26] = new CPhoneBookEntry();
			_PhoneBookEntry[26].SetDefaultValues();
			PhoneBookEntry[26].ID = 26;
			if (_PhoneBookEntry[27] == null)
				_PhoneBookEntry[27] = new CPhoneBookEntry();
			_PhoneBookEntry[27].SetDefaultValues();
			PhoneBookEntry[27].ID = 27;
			if (_PhoneBookEntry[28] == null)
				_PhoneBookEntry[28] = new CPhoneBookEntry();
			_PhoneBookEntry[28].SetDefaultValues();
			PhoneBookEntry[28].ID = 28;
			if (_PhoneBookEntry[29] == null)
				_PhoneBookEntry[29] = new CPhoneBookEntry();
			_PhoneBookEntry[29].SetDefaultValues();
			PhoneBookEntry[29].ID = 29;
			if (_PhoneBookEntry[30] == null)
				_PhoneBookEntry[30] = new CPhoneBookEntry();
			_PhoneBookEntry[30].SetDefaultValues();
			PhoneBookEntry[30].ID = 30;
			if (_PhoneBookEntry[31] == null)
				_PhoneBookEntry[31] = new CPhoneBookEntry();
			_PhoneBookEntry[31].SetDefaultValues();
			PhoneBookEntry[31].ID = 31;
			if (_PhoneBookEntry[32] == null)
				_PhoneBookEntry[32] = new CPhoneBookEntry();
			_PhoneBookEntry[32].SetDefaultValues();
			PhoneBookEntry[32].ID = 32;
			if (_PhoneBookEntry[33] == null)
				_PhoneBookEntry[33] = new CPhoneBookEntry();
			_PhoneBookEntry[33].SetDefaultValues();
			PhoneBookEntry[33].ID = 33;
			if (_PhoneBookEntry[34] == null)
				_PhoneBookEntry[34] = new CPhoneBookEntry();
			_PhoneBookEntry[34].SetDefaultValues();
			PhoneBookEntry[34].ID = 34;
			if (_PhoneBookEntry[35] == null)
				_PhoneBookEntry[35] = new CPhoneBookEntry();
			_PhoneBookEntry[35].SetDefaultValues();
			PhoneBookEntry[35].ID = 35;
			if (_PhoneBookEntry[36] == null)
				_PhoneBookEntry[36] = new CPhoneBookEntry();
			_PhoneBookEntry[36].SetDefaultValues();
			PhoneBookEntry[36].ID = 36;
			if (_PhoneBookEntry[37] == null)
				_PhoneBookEntry[37] = new CPhoneBookEntry();
			_PhoneBookEntry[37].SetDefaultValues();
			PhoneBookEntry[37].ID = 37;
			if (_PhoneBookEntry[38] == null)
				_PhoneBookEntry[38] = new CPhoneBookEntry();
			_PhoneBookEntry[38].SetDefaultValues();
			PhoneBookEntry[38].ID = 38;
			if (_PhoneBookEntry[39] == null)
				_PhoneBookEntry[39] = new CPhoneBookEntry();
			_PhoneBookEntry[39].SetDefaultValues();
			PhoneBookEntry[39].ID = 39;
			if (_PhoneBookEntry[40] == null)
				_PhoneBookEntry[40] = new CPhoneBookEntry();
			_PhoneBookEntry[40].SetDefaultValues();
			PhoneBookEntry[40].ID = 40;
			if (_PhoneBookEntry[41] == null)
				_PhoneBookEntry[41] = new CPhoneBookEntry();
			_PhoneBookEntry[41].SetDefaultValues();
			PhoneBookEntry[41].ID = 41;
			if (_PhoneBookEntry[42] == null)
				_PhoneBookEntry[42] = new CPhoneBookEntry();
			_PhoneBookEntry[42].SetDefaultValues();
			PhoneBookEntry[42].ID = 42;
			if (_PhoneBookEntry[43] == null)
				_PhoneBookEntry[43] = new CPhoneBookEntry();
			_PhoneBookEntry[43].SetDefaultValues();
			PhoneBookEntry[43].ID = 43;
			if (_PhoneBookEntry[44] == null)
				_PhoneBookEntry[44] = new CPhoneBookEntry();
			_PhoneBookEntry[44].SetDefaultValues();
			PhoneBookEntry[44].ID = 44;
			if (_PhoneBookEntry[45] == null)
				_PhoneBookEntry[45] = new CPhoneBookEntry();
			_PhoneBookEntry[45].SetDefaultValues();
			PhoneBookEntry[45].ID = 45;
			if (_PhoneBookEntry[46] == null)
				_PhoneBookEntry[46] = new CPhoneBookEntry();
			_PhoneBookEntry[46].SetDefaultValues();
			PhoneBookEntry[46].ID = 46;
			if (_PhoneBookEntry[47] == null)
				_PhoneBookEntry[47] = new CPhoneBookEntry();
			_PhoneBookEntry[47].SetDefaultValues();
			PhoneBookEntry[47].ID = 47;
			if (_PhoneBookEntry[48] == null)
				_PhoneBookEntry[48] = new CPhoneBookEntry();
			_PhoneBookEntry[48].SetDefaultValues();
			PhoneBookEntry[48].ID = 48;
			if (_PhoneBookEntry[49] == null)
				_PhoneBookEntry[49] = new CPhoneBookEntry();
			_PhoneBookEntry[49].SetDefaultValues();
			PhoneBookEntry[49].ID = 49;
			// GetLocalObject and SetLocalObject match requests against this LocationID, so after
			// the reset they use its default state until SetLocationNodes builds the path again.
			LocationID.SetDefaultValues();
		}
		/// <summary>
		/// Copies the ID through the validating setter, then writes the source's entry references
		/// into this book's array through the PhoneBookEntry getter. The last step replaces this
		/// book's LocationID reference with the source's, so after the call both books share the
		/// entries and the path object. A null source throws a NullReferenceException on the first
		/// line.
		/// </summary>
		public void SetValues(CPhoneBook phonebook)
		{
			ID = phonebook.ID;
			PhoneBookEntry[0] = phonebook.PhoneBookEntry[0];
			PhoneBookEntry[1] = phonebook.PhoneBookEntry[1];
			PhoneBookEntry[2] = phonebook.PhoneBookEntry[2];
			PhoneBookEntry[3] = phonebook.PhoneBookEntry[3];
			PhoneBookEntry[4] = phonebook.PhoneBookEntry[4];
			PhoneBookEntry[5] = phonebook.PhoneBookEntry[5];
			PhoneBookEntry[6] = phonebook.PhoneBookEntry[6];
			PhoneBookEntry[7] = phonebook.PhoneBookEntry[7];
			PhoneBookEntry[8] = phonebook.PhoneBookEntry[8];
			PhoneBookEntry[9] = phonebook.PhoneBookEntry[9];
			PhoneBookEntry[10] = phonebook.PhoneBookEntry[10];
			PhoneBookEntry[11] = phonebook.PhoneBookEntry[11];
			PhoneBookEntry[12] = phonebook.PhoneBookEntry[12];
			PhoneBookEntry[13] = phonebook.PhoneBookEntry[13];
			PhoneBookEntry[14] = phonebook.PhoneBookEntry[14];
			PhoneBookEntry[15] = phonebook.PhoneBookEntry[15];
			PhoneBookEntry[16] = phonebook.PhoneBookEntry[16];
			PhoneBookEntry[17] = phonebook.PhoneBookEntry[17];
			PhoneBookEntry[18] = phonebook.PhoneBookEntry[18];
			PhoneBookEntry[19] = phonebook.PhoneBookEntry[19];
			PhoneBookEntry[20] = phonebook.PhoneBookEntry[20];
			PhoneBookEntry[21] = phonebook.PhoneBookEntry[21];
			PhoneBookEntry[22] = phonebook.PhoneBookEntry[22];
			PhoneBookEntry[23] = phonebook.PhoneBookEntry[23];
			PhoneBookEntry[24] = phonebook.PhoneBookEntry[24];
			PhoneBookEntry[25] = phonebook.PhoneBookEntry[25];
			PhoneBookEntry[26] = phonebook.PhoneBookEntry[26];
			PhoneBookEntry[27] = phonebook.PhoneBookEntry[27];
			PhoneBookEntry[28] = phonebook.PhoneBookEntry[28];
			PhoneBookEntry[29] = phonebook.PhoneBookEntry[29];
			PhoneBookEntry[30] = phonebook.PhoneBookEntry[30];
			PhoneBookEntry[31] = phonebook.PhoneBookEntry[31];
			PhoneBookEntry[32] = phonebook.PhoneBookEntry[32];
			PhoneBookEntry[33] = phonebook.PhoneBookEntry[33];
			PhoneBookEntry[34] = phonebook.PhoneBookEntry[34];
			PhoneBookEntry[35] = phonebook.PhoneBookEntry[35];
			PhoneBookEntry[36] = phonebook.PhoneBookEntry[36];
			PhoneBookEntry[37] = phonebook.PhoneBookEntry[37];
			PhoneBookEntry[38] = phonebook.PhoneBookEntry[38];
			PhoneBookEntry[39] = phonebook.PhoneBookEntry[39];
			PhoneBookEntry[40] = phonebook.PhoneBookEntry[40];
			PhoneBookEntry[41] = phonebook.PhoneBookEntry[41];
			PhoneBookEntry[42] = phonebook.PhoneBookEntry[42];
			PhoneBookEntry[43] = phonebook.PhoneBookEntry[43];
			PhoneBookEntry[44] = phonebook.PhoneBookEntry[44];
			PhoneBookEntry[45] = phonebook.PhoneBookEntry[45];
			PhoneBookEntry[46] = phonebook.PhoneBookEntry[46];
			PhoneBookEntry[47] = phonebook.PhoneBookEntry[47];
			PhoneBookEntry[48] = phonebook.PhoneBookEntry[48];
			PhoneBookEntry[49] = phonebook.PhoneBookEntry[49];
			LocationID = phonebook.LocationID;
		}
		/// <summary>
		/// A non-CPhoneBook or null argument gives false. Otherwise the ID is compared first, then
		/// each of the 50 slots against the other book's slot at the same index, then the
		/// LocationID; &amp;&amp; stops at the first mismatch. A null slot in this book throws a
		/// NullReferenceException when its turn comes.
		/// </summary>
		public override bool Equals(object other)
		{
			bool flag = false;
			if (other is CPhoneBook)
			{
				flag = ((_PhoneBook.ID == ((CPhoneBook)other)._PhoneBook.ID) &&						_PhoneBookEntry[0].Equals(((CPhoneBook)other)._PhoneBookEntry[0]) &&						_PhoneBookEntry[1].Equals(((CPhoneBook)other)._PhoneBookEntry[1]) &&						_PhoneBookEntry[2].Equals(((CPhoneBook)other)._PhoneBookEntry[2]) &&						_PhoneBookEntry[3].Equals(((CPhoneBook)other)._PhoneBookEntry[3]) &&						_PhoneBookEntry[4].Equals(((CPhoneBook)other)._PhoneBookEntry[4]) &&						_PhoneBookEntry[5].Equals(((CPhoneBook)other)._PhoneBookEntry[5]) &&						_PhoneBookEntry[6].Equals(((CPhoneBook)other)._PhoneBookEntry[6]) &&						_PhoneBookEntry[7].Equals(((CPhoneBook)other)._PhoneBookEntry[7]) &&						_PhoneBookEntry[8].Equals(((CPhoneBook)other)._PhoneBookEntry[8]) &&						_PhoneBookEntry[9].Equals(((CPhoneBook)other)._PhoneBookEntry[9]) &&						_PhoneBookEntry[10].Equals(((CPhoneBook)other)._PhoneBookEntry[10]) &&						_PhoneBookEntry[11].Equals(((CPhoneBook)other)._PhoneBookEntry[11]) &&						_PhoneBookEntry[12].Equals(((CPhoneBook)other)._PhoneBookEntry[12]) &&						_PhoneBookEntry[13].Equals(((CPhoneBook)other)._PhoneBookEntry[13]) &&						_PhoneBookEntry[14].Equals(((CPhoneBook)other)._PhoneBookEntry[14]) &&						_PhoneBookEntry[15].Equals(((CPhoneBook)other)._PhoneBookEntry[15]) &&						_PhoneBookEntry[16].Equals(((CPhoneBook)other)._PhoneBookEntry[16]) &&						_PhoneBookEntry[17].Equals(((CPhoneBook)other)._PhoneBookEntry[17]) &&						_PhoneBookEntry[18].Equals(((CPhoneBook)other)._PhoneBookEntry[18]) &&						_PhoneBookEntry[19].Equals(((CPhoneBook)other)._PhoneBookEntry[19]) &&						_PhoneBookEntry[20].Equals(((CPhoneBook)other)._PhoneBookEntry[20]) &&						_PhoneBookEntry[21].Equals(((CPhoneBook)other)._PhoneBookEntry[21]) &&						_PhoneBookEntry[22].Equals(((CPhoneBook)other)._PhoneBookEntry[22]) &&						_PhoneBookEntry[23].Equals(((CPhoneBook)other)._PhoneBookEntry[23]) &&						_PhoneBookEntry[24].Equals(((CPhoneBook)other)._PhoneBookEntry[24]) &&						_PhoneBookEntry[25].Equals(((CPhoneBook)other)._PhoneBookEntry[25]) &&						_PhoneBookEntry[26].Equals(((CPhoneBook)other)._PhoneBookEntry[26]) &&						_PhoneBookEntry[27].Equals(((CPhoneBook)other)._PhoneBookEntry[27]) &&						_PhoneBookEntry[28].Equals(((CPhoneBook)other)._PhoneBookEntry[28]) &&						_PhoneBookEntry[29].Equals(((CPhoneBook)other)._PhoneBookEntry[29]) &&						_PhoneBookEntry[30].Equals(((CPhoneBook)other)._PhoneBookEntry[30]) &&						_PhoneBookEntry[31].Equals(((CPhoneBook)other)._PhoneBookEntry[31]) &&						_PhoneBookEntry[32].Equals(((CPhoneBook)other)._PhoneBookEntry[32]) &&						_PhoneBookEntry[33].Equals(((CPhoneBook)other)._PhoneBookEntry[33]) &&						_PhoneBookEntry[34].Equals(((CPhoneBook)other)._PhoneBookEntry[34]) &&						_PhoneBookEntry[35].Equals(((CPhoneBook)other)._PhoneBookEntry[35]) &&						_PhoneBookEntry[36].Equals(((CPhoneBook)other)._PhoneBookEntry[36]) &&						_PhoneBookEntry[37].Equals(((CPhoneBook)other)._PhoneBookEntry[37]) &&						_PhoneBookEntry[38].Equals(((CPhoneBook)other)._PhoneBookEntry[38]) &&						_PhoneBookEntry[39].Equals(((CPhoneBook)other)._PhoneBookEntry[39]) &&						_PhoneBookEntry[40].Equals(((CPhoneBook)other)._PhoneBookEntry[40]) &&						_PhoneBookEntry[41].Equals(((CPhoneBook)other)._PhoneBookEntry[41]) &&						_PhoneBookEntry[42].Equals(((CPhoneBook)other)._PhoneBookEntry[42]) &&						_PhoneBookEntry[43].Equals(((CPhoneBook)other)._PhoneBookEntry[43]) &&						_PhoneBookEntry[44].Equals(((CPhoneBook)other)._PhoneBookEntry[44]) &&						_PhoneBookEntry[45].Equals(((CPhoneBook)other)._PhoneBookEntry[45]) &&						_PhoneBookEntry[46].Equals(((CPhoneBook)other)._PhoneBookEntry[46]) &&						_PhoneBookEntry[47].Equals(((CPhoneBook)other)._PhoneBookEntry[47]) &&						_PhoneBookEntry[48].Equals(((CPhoneBook)other)._PhoneBookEntry[48]) &&						_PhoneBookEntry[49].Equals(((CPhoneBook)other)._PhoneBookEntry[49]) &&						_LocationID.Equals(((CPhoneBook)other)._LocationID));
			}
			return flag;
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		/// <summary>
		/// Checks only the ID range; the entries and the LocationID are not validated.
		/// </summary>
		public virtual bool IsValid()
		{
			return IsValidID(_PhoneBook.ID);
		}
		/// <summary>
		/// Builds the payload in three phases: serialize the 50 entries and the LocationID into
		/// separate sub-payloads, sum their lengths to size one buffer, then copy the ID and each
		/// sub-payload into that buffer in order. Any exception, such as from a null slot, is
		/// caught and the method returns false with payload only partly filled. The boolean results
		/// of the children's GetPayloadData calls are not checked.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool flag = true;
			
			// Called before the try block, so the out parameter is assigned and its header
			// initialised even when a later step throws.
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.PhoneBook, (uint)0x1);
			
			try
			{
				// Every child is serialized before the buffer is allocated, because the buffer
				// size depends on the sum of their lengths.
				C1Packet.SPayload payloadPhoneBookEntry0 = new C1Packet.SPayload();
				_PhoneBookEntry[0].GetPayloadData(out payloadPhoneBookEntry0);
				C1Packet.SPayload payloadPhoneBookEntry1 = new C1Packet.SPayload();
				_PhoneBookEntry[1].GetPayloadData(out payloadPhoneBookEntry1);
				C1Packet.SPayload payloadPhoneBookEntry2 = new C1Packet.SPayload();
				_PhoneBookEntry[2].GetPayloadData(out payloadPhoneBookEntry2);
				C1Packet.SPayload payloadPhoneBookEntry3 = new C1Packet.SPayload();
				_PhoneBookEntry[3].GetPayloadData(out payloadPhoneBookEntry3);
				C1Packet.SPayload payloadPhoneBookEntry4 = new C1Packet.SPayload();
				_PhoneBookEntry[4].GetPayloadData(out payloadPhoneBookEntry4);
				C1Packet.SPayload payloadPhoneBookEntry5 = new C1Packet.SPayload();
				_PhoneBookEntry[5].GetPayloadData(out payloadPhoneBookEntry5);
				C1Packet.SPayload payloadPhoneBookEntry6 = new C1Packet.SPayload();
				_PhoneBookEntry[6].GetPayloadData(out payloadPhoneBookEntry6);
				C1Packet.SPayload payloadPhoneBookEntry7 = new C1Packet.SPayload();
				_PhoneBookEntry[7].GetPayloadData(out payloadPhoneBookEntry7);
				C1Packet.SPayload payloadPhoneBookEntry8 = new C1Packet.SPayload();
				_PhoneBookEntry[8].GetPayloadData(out payloadPhoneBookEntry8);
				C1Packet.SPayload payloadPhoneBookEntry9 = new C1Packet.SPayload();
				_PhoneBookEntry[9].GetPayloadData(out payloadPhoneBookEntry9);
				C1Packet.SPayload payloadPhoneBookEntry10 = new C1Packet.SPayload();
				_PhoneBookEntry[10].GetPayloadData(out payloadPhoneBookEntry10);
				C1Packet.SPayload payloadPhoneBookEntry11 = new C1Packet.SPayload();
				_PhoneBookEntry[11].GetPayloadData(out payloadPhoneBookEntry11);
				C1Packet.SPayload payloadPhoneBookEntry12 = new C1Packet.SPayload();
				_PhoneBookEntry[12].GetPayloadData(out payloadPhoneBookEntry12);
				C1Packet.SPayload payloadPhoneBookEntry13 = new C1Packet.SPayload();
				_PhoneBookEntry[13].GetPayloadData(out payloadPhoneBookEntry13);
				C1Packet.SPayload payloadPhoneBookEntry14 = new C1Packet.SPayload();
				_PhoneBookEntry[14].GetPayloadData(out payloadPhoneBookEntry14);
				C1Packet.SPayload payloadPhoneBookEntry15 = new C1Packet.SPayload();
				_PhoneBookEntry[15].GetPayloadData(out payloadPhoneBookEntry15);
				C1Packet.SPayload payloadPhoneBookEntry16 = new C1Packet.SPayload();
				_PhoneBookEntry[16].GetPayloadData(out payloadPhoneBookEntry16);
				C1Packet.SPayload payloadPhoneBookEntry17 = new C1Packet.SPayload();
				_PhoneBookEntry[17].GetPayloadData(out payloadPhoneBookEntry17);
				C1Packet.SPayload payloadPhoneBookEntry18 = new C1Packet.SPayload();
				_PhoneBookEntry[18].GetPayloadData(out payloadPhoneBookEntry18);
				C1Packet.SPayload payloadPhoneBookEntry19 = new C1Packet.SPayload();
				_PhoneBookEntry[19].GetPayloadData(out payloadPhoneBookEntry19);
				C1Packet.SPayload payloadPhoneBookEntry20 = new C1Packet.SPayload();
				_PhoneBookEntry[20].GetPayloadData(out payloadPhoneBookEntry20);
				C1Packet.SPayload payloadPhoneBookEntry21 = new C1Packet.SPayload();
				_PhoneBookEntry[21].GetPayloadData(out payloadPhoneBookEntry21);
				C1Packet.SPayload payloadPhoneBookEntry22 = new C1Packet.SPayload();
				_PhoneBookEntry[22].GetPayloadData(out payloadPhoneBookEntry22);
				C1Packet.SPayload payloadPhoneBookEntry23 = new C1Packet.SPayload();
				_PhoneBookEntry[23].GetPayloadData(out payloadPhoneBookEntry23);
				C1Packet.SPayload payloadPhoneBookEntry24 = new C1Packet.SPayload();
				_PhoneBookEntry[24].GetPayloadData(out payloadPhoneBookEntry24);
				C1Packet.SPayload payloadPhoneBookEntry25 = new C1Packet.SPayload();
				_PhoneBookEntry[25].GetPayloadData(out payloadPhoneBookEntry25);
				C1Packet.SPayload payloadPhoneBookEntry26 = new C1Packet.SPayload();
				_PhoneBookEntry[26].GetPayloadData(out payloadPhoneBookEntry26);
				C1Packet.SPayload payloadPhoneBookEntry27 = new C1Packet.SPayload();
				_PhoneBookEntry[27].GetPayloadData(out payloadPhoneBookEntry27);
				C1Packet.SPayload payloadPhoneBookEntry28 = new C1Packet.SPayload();
				_PhoneBookEntry[28].GetPayloadData(out payloadPhoneBookEntry28);
				C1Packet.SPayload payloadPhoneBookEntry29 = new C1Packet.SPayload();
				_PhoneBookEntry[29].GetPayloadData(out payloadPhoneBookEntry29);
				C1Packet.SPayload payloadPhoneBookEntry30 = new C1Packet.SPayload();
				_PhoneBookEntry[30].GetPayloadData(out payloadPhoneBookEntry30);
				C1Packet.SPayload payloadPhoneBookEntry31 = new C1Packet.SPayload();
				_PhoneBookEntry[31].GetPayloadData(out payloadPhoneBookEntry31);
				C1Packet.SPayload payloadPhoneBookEntry32 = new C1Packet.SPayload();
				_PhoneBookEntry[32].GetPayloadData(out payloadPhoneBookEntry32);
				C1Packet.SPayload payloadPhoneBookEntry33 = new C1Packet.SPayload();
				_PhoneBookEntry[33].GetPayloadData(out payloadPhoneBookEntry33);
				C1Packet.SPayload payloadPhoneBookEntry34 = new C1Packet.SPayload();
				_PhoneBookEntry[34].GetPayloadData(out payloadPhoneBookEntry34);
				C1Packet.SPayload payloadPhoneBookEntry35 = new C1Packet.SPayload();
				_PhoneBookEntry[35].GetPayloadData(out payloadPhoneBookEntry35);
				C1Packet.SPayload payloadPhoneBookEntry36 = new C1Packet.SPayload();
				_PhoneBookEntry[36].GetPayloadData(out payloadPhoneBookEntry36);
				C1Packet.SPayload payloadPhoneBookEntry37 = new C1Packet.SPayload();
				_PhoneBookEntry[37].GetPayloadData(out payloadPhoneBookEntry37);
				C1Packet.SPayload payloadPhoneBookEntry38 = new C1Packet.SPayload();
				_PhoneBookEntry[38].GetPayloadData(out payloadPhoneBookEntry38);
				C1Packet.SPayload payloadPhoneBookEntry39 = new C1Packet.SPayload();
				_PhoneBookEntry[39].GetPayloadData(out payloadPhoneBookEntry39);
				C1Packet.SPayload payloadPhoneBookEntry40 = new C1Packet.SPayload();
				_PhoneBookEntry[40].GetPayloadData(out payloadPhoneBookEntry40);
				C1Packet.SPayload payloadPhoneBookEntry41 = new C1Packet.SPayload();
				_PhoneBookEntry[41].GetPayloadData(out payloadPhoneBookEntry41);
				C1Packet.SPayload payloadPhoneBookEntry42 = new C1Packet.SPayload();
				_PhoneBookEntry[42].GetPayloadData(out payloadPhoneBookEntry42);
				C1Packet.SPayload payloadPhoneBookEntry43 = new C1Packet.SPayload();
				_PhoneBookEntry[43].GetPayloadData(out payloadPhoneBookEntry43);
				C1Packet.SPayload payloadPhoneBookEntry44 = new C1Packet.SPayload();
				_PhoneBookEntry[44].GetPayloadData(out payloadPhoneBookEntry44);
				C1Packet.SPayload payloadPhoneBookEntry45 = new C1Packet.SPayload();
				_PhoneBookEntry[45].GetPayloadData(out payloadPhoneBookEntry45);
				C1Packet.SPayload payloadPhoneBookEntry46 = new C1Packet.SPayload();
				_PhoneBookEntry[46].GetPayloadData(out payloadPhoneBookEntry46);
				C1Packet.SPayload payloadPhoneBookEntry47 = new C1Packet.SPayload();
				_PhoneBookEntry[47].GetPayloadData(out payloadPhoneBookEntry47);
				C1Packet.SPayload payloadPhoneBookEntry48 = new C1Packet.SPayload();
				_PhoneBookEntry[48].GetPayloadData(out payloadPhoneBookEntry48);
				C1Packet.SPayload payloadPhoneBookEntry49 = new C1Packet.SPayload();
				_PhoneBookEntry[49].GetPayloadData(out payloadPhoneBookEntry49);
				C1Packet.SPayload payloadLocationID = new C1Packet.SPayload();
				_LocationID.GetPayloadData(out payloadLocationID);

				// Running write offset into payload.Payload. It starts at 0 and grows by each
				// piece's length as that piece is copied.
				UInt32 iPayloadDataLength = 0;
				// The 4 bytes for the ID plus each sub-payload's PayloadLength. For example, if
				// every entry produced 20 bytes and the LocationID 12, the size would be 4 + 50 *
				// 20 + 12 = 1016 bytes. UInt32 arithmetic here is unchecked by default, so a sum
				// above 4294967295 wraps around.
				UInt32 iPayloadDataSize = (
					sizeof(UInt32) +
					payloadPhoneBookEntry0.Header.PayloadLength +
					payloadPhoneBookEntry1.Header.PayloadLength +
					payloadPhoneBookEntry2.Header.PayloadLength +
					payloadPhoneBookEntry3.Header.PayloadLength +
					payloadPhoneBookEntry4.Header.PayloadLength +
					payloadPhoneBookEntry5.Header.PayloadLength +
					payloadPhoneBookEntry6.Header.PayloadLength +
					payloadPhoneBookEntry7.Header.PayloadLength +
					payloadPhoneBookEntry8.Header.PayloadLength +
					payloadPhoneBookEntry9.Header.PayloadLength +
					payloadPhoneBookEntry10.Header.PayloadLength +
					payloadPhoneBookEntry11.Header.PayloadLength +
					payloadPhoneBookEntry12.Header.PayloadLength +
					payloadPhoneBookEntry13.Header.PayloadLength +
					payloadPhoneBookEntry14.Header.PayloadLength +
					payloadPhoneBookEntry15.Header.PayloadLength +
					payloadPhoneBookEntry16.Header.PayloadLength +
					payloadPhoneBookEntry17.Header.PayloadLength +
					payloadPhoneBookEntry18.Header.PayloadLength +
					payloadPhoneBookEntry19.Header.PayloadLength +
					payloadPhoneBookEntry20.Header.PayloadLength +
					payloadPhoneBookEntry21.Header.PayloadLength +
					payloadPhoneBookEntry22.Header.PayloadLength +
					payloadPhoneBookEntry23.Header.PayloadLength +
					payloadPhoneBookEntry24.Header.PayloadLength +
					payloadPhoneBookEntry25.Header.PayloadLength +
					payloadPhoneBookEntry26.Header.PayloadLength +
					payloadPhoneBookEntry27.Header.PayloadLength +
					payloadPhoneBookEntry28.Header.PayloadLength +
					payloadPhoneBookEntry29.Header.PayloadLength +
					payloadPhoneBookEntry30.Header.PayloadLength +
					payloadPhoneBookEntry31.Header.PayloadLength +
					payloadPhoneBookEntry32.Header.PayloadLength +
					payloadPhoneBookEntry33.Header.PayloadLength +
					payloadPhoneBookEntry34.Header.PayloadLength +
					payloadPhoneBookEntry35.Header.PayloadLength +
					payloadPhoneBookEntry36.Header.PayloadLength +
					payloadPhoneBookEntry37.Header.PayloadLength +
					payloadPhoneBookEntry38.Header.PayloadLength +
					payloadPhoneBookEntry39.Header.PayloadLength +
					payloadPhoneBookEntry40.Header.PayloadLength +
					payloadPhoneBookEntry41.Header.PayloadLength +
					payloadPhoneBookEntry42.Header.PayloadLength +
					payloadPhoneBookEntry43.Header.PayloadLength +
					payloadPhoneBookEntry44.Header.PayloadLength +
					payloadPhoneBookEntry45.Header.PayloadLength +
					payloadPhoneBookEntry46.Header.PayloadLength +
					payloadPhoneBookEntry47.Header.PayloadLength +
					payloadPhoneBookEntry48.Header.PayloadLength +
					payloadPhoneBookEntry49.Header.PayloadLength +
					payloadLocationID.Header.PayloadLength);
				// Sized exactly to the computed total, so each copy below must fit into its share
				// of the buffer.
				payload.Payload = new byte[iPayloadDataSize];

				// The ID occupies the first 4 bytes, in the byte order BitConverter uses on the
				// running platform, and SetPayloadData reads it back with BitConverter.ToUInt32
				// from offset 0.
				BitConverter.GetBytes(_PhoneBook.ID).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += sizeof(UInt32);

				// Each sub-payload is converted to bytes and written at the current offset, and
				// the offset then moves on by that payload's PayloadLength. If the bytes would run
				// past the buffer end, CopyTo throws and the catch turns that into a false result.
				// Entries are written in index order, which SetPayloadData must mirror.
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry0).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry0.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry1).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry1.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry2).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry2.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry3).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry3.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry4).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry4.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry5).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry5.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry6).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry6.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry7).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry7.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry8).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry8.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry9).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry9.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry10).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry10.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry11).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry11.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry12).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry12.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry13).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry13.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry14).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry14.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry15).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry15.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry16).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry16.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry17).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry17.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry18).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry18.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry19).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry19.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry20).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry20.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry21).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry21.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry22).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry22.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry23).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry23.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry24).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry24.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry25).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry25.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry26).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry26.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry27).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry27.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry28).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry28.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry29).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry29.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry30).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry30.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry31).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry31.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry32).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry32.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry33).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry33.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry34).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry34.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry35).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry35.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry36).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry36.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry37).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry37.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry38).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry38.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry39).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry39.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry40).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry40.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry41).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry41.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry42).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry42.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry43).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry43.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry44).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry44.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry45).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry45.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry46).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry46.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry47).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry47.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry48).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry48.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadPhoneBookEntry49).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadPhoneBookEntry49.Header.PayloadLength;
				// The LocationID is the last piece written; SetPayloadData reads it last and only
				// when isCopy is false.
				C1Packet.PayloadToByteArray(payloadLocationID).CopyTo(payload.Payload, iPayloadDataLength);
				iPayloadDataLength += payloadLocationID.Header.PayloadLength;
				// Runs after the buffer holds every byte, so the header is set from the finished
				// payload.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				// Any failure in the block lands here; the method does not rethrow and gives no
				// detail on which step failed.
				flag = false;
			}

			return flag;
		}
		/// <summary>
		/// Returns false without changing anything unless the header type is PhoneBook. Otherwise
		/// it reads the ID from the first 4 bytes, then parses 50 entry payloads in index order and
		/// hands each to the matching entry, and finally reads the LocationID. If something throws
		/// midway, the fields already updated keep their new values and the method returns false.
		/// The boolean results of the entries' SetPayloadData calls are ignored.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool flag = true;
			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.PhoneBook)
			{
				try
				{
					// Read offset into payload.Payload. It must advance exactly as
					// GetPayloadData's write offset did, or later entries will be parsed from the
					// wrong bytes.
					UInt32 iPayloadDataLength = 0;

					// With isCopy set, this book keeps its own ID, but the offset still moves past
					// the 4 ID bytes so the entry payloads stay aligned.
					if (isCopy == false)
						ID = BitConverter.ToUInt32(payload.Payload, (int)iPayloadDataLength);
					iPayloadDataLength += sizeof(UInt32);
					// ByteArrayToPayload advances iPayloadDataLength through ref, so each call
					// starts where the previous sub-payload ended.
					C1Packet.SPayload payloadPhoneBookEntry0 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					// isCopy is passed down unchanged, so each entry applies the same rule about
					// which of its own values it keeps.
					PhoneBookEntry[0].SetPayloadData(payloadPhoneBookEntry0, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry1 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[1].SetPayloadData(payloadPhoneBookEntry1, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry2 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[2].SetPayloadData(payloadPhoneBookEntry2, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry3 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[3].SetPayloadData(payloadPhoneBookEntry3, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry4 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[4].SetPayloadData(payloadPhoneBookEntry4, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry5 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[5].SetPayloadData(payloadPhoneBookEntry5, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry6 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[6].SetPayloadData(payloadPhoneBookEntry6, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry7 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[7].SetPayloadData(payloadPhoneBookEntry7, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry8 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[8].SetPayloadData(payloadPhoneBookEntry8, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry9 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[9].SetPayloadData(payloadPhoneBookEntry9, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry10 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[10].SetPayloadData(payloadPhoneBookEntry10, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry11 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[11].SetPayloadData(payloadPhoneBookEntry11, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry12 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[12].SetPayloadData(payloadPhoneBookEntry12, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry13 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[13].SetPayloadData(payloadPhoneBookEntry13, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry14 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[14].SetPayloadData(payloadPhoneBookEntry14, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry15 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[15].SetPayloadData(payloadPhoneBookEntry15, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry16 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[16].SetPayloadData(payloadPhoneBookEntry16, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry17 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[17].SetPayloadData(payloadPhoneBookEntry17, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry18 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[18].SetPayloadData(payloadPhoneBookEntry18, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry19 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[19].SetPayloadData(payloadPhoneBookEntry19, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry20 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[20].SetPayloadData(payloadPhoneBookEntry20, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry21 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[21].SetPayloadData(payloadPhoneBookEntry21, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry22 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[22].SetPayloadData(payloadPhoneBookEntry22, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry23 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[23].SetPayloadData(payloadPhoneBookEntry23, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry24 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[24].SetPayloadData(payloadPhoneBookEntry24, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry25 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[25].SetPayloadData(payloadPhoneBookEntry25, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry26 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[26].SetPayloadData(payloadPhoneBookEntry26, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry27 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[27].SetPayloadData(payloadPhoneBookEntry27, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry28 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[28].SetPayloadData(payloadPhoneBookEntry28, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry29 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[29].SetPayloadData(payloadPhoneBookEntry29, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry30 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[30].SetPayloadData(payloadPhoneBookEntry30, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry31 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[31].SetPayloadData(payloadPhoneBookEntry31, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry32 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[32].SetPayloadData(payloadPhoneBookEntry32, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry33 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[33].SetPayloadData(payloadPhoneBookEntry33, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry34 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[34].SetPayloadData(payloadPhoneBookEntry34, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry35 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[35].SetPayloadData(payloadPhoneBookEntry35, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry36 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[36].SetPayloadData(payloadPhoneBookEntry36, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry37 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[37].SetPayloadData(payloadPhoneBookEntry37, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry38 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[38].SetPayloadData(payloadPhoneBookEntry38, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry39 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[39].SetPayloadData(payloadPhoneBookEntry39, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry40 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[40].SetPayloadData(payloadPhoneBookEntry40, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry41 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[41].SetPayloadData(payloadPhoneBookEntry41, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry42 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[42].SetPayloadData(payloadPhoneBookEntry42, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry43 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[43].SetPayloadData(payloadPhoneBookEntry43, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry44 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[44].SetPayloadData(payloadPhoneBookEntry44, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry45 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[45].SetPayloadData(payloadPhoneBookEntry45, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry46 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[46].SetPayloadData(payloadPhoneBookEntry46, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry47 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[47].SetPayloadData(payloadPhoneBookEntry47, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry48 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[48].SetPayloadData(payloadPhoneBookEntry48, isCopy);
					C1Packet.SPayload payloadPhoneBookEntry49 = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
					PhoneBookEntry[49].SetPayloadData(payloadPhoneBookEntry49, isCopy);
						// The LocationID is parsed only when isCopy is false, so a copy keeps this
						// book's own location path. When isCopy is true, the bytes after the last
						// entry are left unread.
						if (isCopy == false)
					{
						C1Packet.SPayload payloadLocationID = C1Packet.ByteArrayToPayload(payload.Payload, ref iPayloadDataLength);
						LocationID.SetPayloadData(payloadLocationID, isCopy);
					}
				}
				catch
				{
					flag = false;
				}
			}
			else
			{
				flag = false;
			}

			return flag;
		}
		/// <summary>
		/// When addNode is true, appends a node for this book (its current ID and the PhoneBook
		/// object type) to the parent path and stores the result as this book's LocationID. Either
		/// way, each entry then receives this book's node array to build its own path from. With
		/// addNode false, the existing LocationID is kept and only passed on.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (addNode == true)
			{
				// The node captures the ID at call time; changing ID later does not update the
				// path until this method runs again.
				CIDNode node = new CIDNode();
				node.ObjectID = ID;
				node.Type = (ushort)Constants.EObjects.PhoneBook;

				// The parent's array is copied into a new one with one extra slot, so the caller's
				// array is not modified. For a parent path of 2 nodes, tempNodes holds 3, with
				// this book's node last. A null nodes array throws a NullReferenceException here.
				CIDNode[] tempNodes = new CIDNode[nodes.Length + 1];
				for (int i = 0; i < nodes.Length; ++i)
				{
					tempNodes[i] = nodes[i];
				}
				tempNodes[tempNodes.Length - 1] = node;

				LocationID.VersionNumber = 1;
				// Count is stored as a byte, so a path of 256 nodes would be stored as 0 and a
				// longer one would wrap likewise.
				LocationID.Count = (byte)tempNodes.Length;
				LocationID.IDNode = tempNodes;
				C1Packet.SPayload payloadLocationID;
				// The LocationID is serialized only to measure it. This happens after IDNode and
				// Count are set, so TotalSize covers the newly added node.
				LocationID.GetPayloadData(out payloadLocationID);
				LocationID.TotalSize = payloadLocationID.Header.PayloadLength;
			}

			// Passes true so each entry appends its own node to this book's path. A null slot
			// throws a NullReferenceException here.
			foreach (CPhoneBookEntry iterator in _PhoneBookEntry)
			{
				iterator.SetLocationNodes(LocationID.IDNode, true);
			}
		}
		/// <summary>
		/// Matches the requested path against this book's path as a prefix. For example, with this
		/// path [A, B]: a request for [A, B] returns this book, [A, B, C] is handed to the entries,
		/// and [A, X, C] or [A] returns null.
		/// </summary>
		public virtual object GetLocalObject(CLocationID locationid)
		{
			object result = null;
			CLocationID id = LocationID;
			// A request shorter than this book's path cannot lie at or under this book, so it
			// gives null without comparing nodes.
			if (id.Count <= locationid.Count)
			{
				bool isLocalObject = true;
				for (ushort nodeIndex = 0; nodeIndex < id.Count; ++nodeIndex)
				{
					// Node equality is decided by CIDNode.Equals; the first differing node ends
					// the scan.
					if (id.IDNode[nodeIndex].Equals(locationid.IDNode[nodeIndex]) == false)
					{
						isLocalObject = false;
						break;
					}
				}

				if (isLocalObject == true)
				{
					// A longer matching path points below this book, so the entries are asked in
					// index order and the first non-null answer is returned.
					if (locationid.Count > id.Count)
					{
						result = GetLocalObjectFromChild(locationid);
					}
					else
					{
						result = this;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Resolves the path the same way as GetLocalObject. On an exact match it accepts only a
		/// CPhoneBook and copies it in with SetValues, which also replaces this book's LocationID
		/// reference with the source's. Deeper paths go to the entries, and anything else,
		/// including a mismatched path or the wrong object type, returns false.
		/// </summary>
		public virtual bool SetLocalObject(CLocationID locationid, object obj)
		{
			bool result = false;
			CLocationID id = LocationID;
			if (id.Count <= locationid.Count)
			{
				bool isLocalObject = true;
				for (ushort nodeIndex = 0; nodeIndex < id.Count; ++nodeIndex)
				{
					if (id.IDNode[nodeIndex].Equals(locationid.IDNode[nodeIndex]) == false)
					{
						isLocalObject = false;
						break;
					}
				}

				if (isLocalObject == true)
				{
					if (locationid.Count > id.Count)
					{
						result = SetLocalObjectToChild(locationid, obj);
					}
					else
					{
						if (obj is CPhoneBook)
						{
							SetValues((CPhoneBook)obj);
							result = true;
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Resolves the path with GetLocalObject. When it ends at a CPhoneBook, property 154
		/// returns the ID boxed as UInt32 and any other property ID returns null. When it ends at
		/// an entry, the same path and property ID are forwarded to that entry. An unresolved path
		/// returns null.
		/// </summary>
		public virtual object GetValue(CLocationID locationid, uint propertyid)
		{
			object result = null;
			object obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CPhoneBook)
				{
					switch (propertyid)
					{
						case 154:
							result = ID;
							break;
					}
				}
				else if (obj is CPhoneBookEntry)
				{
					result = ((CPhoneBookEntry)obj).GetValue(locationid, propertyid);
				}
			}
			return result;
		}
		/// <summary>
		/// Resolves the path with GetLocalObject and, for a CPhoneBook, assigns property 154
		/// through the validating ID setter. The result is true once the path reaches a book,
		/// whatever the property ID and whether the setter kept the value. Convert.ToUInt32 throws
		/// for values it cannot convert or that fall outside the UInt32 range, and nothing here
		/// catches that.
		/// </summary>
		public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool result = false;
			object obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CPhoneBook)
				{
					switch (propertyid)
					{
						case 154:
							ID = Convert.ToUInt32(value);
							break;
					}
					result = true;
				}
				else if (obj is CPhoneBookEntry)
				{
					result = ((CPhoneBookEntry)obj).SetValue(locationid, propertyid, value);
				}
			}
			return result;
		}
		#endregion

		/// <summary>
		/// Accepts IDs from 0 to 4294967040 inclusive, the same bounds as ID_Min and ID_Max. For
		/// example, 4294967040 passes and 4294967041 returns false.
		/// </summary>
		protected bool IsValidID(UInt32 id)
		{
			bool flag = true;

			if (id >= 0 && id <= 4294967040)
			{
				if ((id - 0) % 1 != 0)
				{
					if (id != 4294967040)
						flag = false;
				}
			}
			else
			{
				flag = false;
			}

			return flag;
		}
		/// <summary>
		/// Compares only as many slots as the given array has, so an empty array yields true and a
		/// shorter one compares a prefix. An array longer than 50 throws an
		/// IndexOutOfRangeException once i reaches 50, and a null slot in this book throws when its
		/// turn comes.
		/// </summary>
		public bool PhoneBookEntryEquals(CPhoneBookEntry[] other)
		{
			bool flag = true;
			for (int i = 0; i < other.Length; ++i)
			{
				flag = _PhoneBookEntry[i].Equals(other[i]);
				if (flag == false)
				{
					break;
				}
			}

			return flag;
		}
		/// <summary>
		/// Equality is decided entirely by CLocationID.Equals on the stored path object.
		/// </summary>
		public bool LocationIDEquals(CLocationID other)
		{
			bool flag = true;

			flag = _LocationID.Equals(other);

			return flag;
		}
		/// <summary>
		/// Asks the entries in index order and returns the first non-null answer, or null if none
		/// matches. A null slot reached before a match throws a NullReferenceException.
		/// </summary>
		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
		{
			object obj = null;
			if (obj == null)
			{
				for (int i = 0; i < _PhoneBookEntry.Length; ++i)
				{
					obj = _PhoneBookEntry[i].GetLocalObject(locationid);
					if (obj != null)
						break;
				}
			}

			return obj;
		}
		/// <summary>
		/// Offers the object to the entries in index order and stops at the first one that reports
		/// success; later entries are not asked. Returns false if no entry accepts it.
		/// </summary>
		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
			bool result = false;
			if (result == false)
			{
				for (int i = 0; i < _PhoneBookEntry.Length; ++i)
				{
					result = _PhoneBookEntry[i].SetLocalObject(locationid, obj);
					if (result == true)
						break;
				}
			}

			return result;
		}

		#region event
		/// <summary>
		/// Only the ID setter raises this event; entry and LocationID changes do not.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Handlers run synchronously on the thread that assigned the ID, before the setter
		/// returns.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion
	}
}
