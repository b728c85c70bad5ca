using ObveBex;
using QuaneTia;

using GardeLor;

using IxteLix;


namespace FileUpConvert {
	public partial class FileConverter {

		/// <summary>
		/// Converts a room-control command given as a byte array, packet structure, payload
		/// structure or class to the target version, returning the result in the same form. Only
		/// version 3 is accepted as a target.
		/// </summary>
		public bool ConvertRoomRCommand(object originalCommand, out object newCommand, ushort targetVersion) {
			bool success = true;
			newCommand = null;
			object oldPayloadOrPacket = null;
			object oldPacketClass = null;
			object newPacketClass = null;
			EObjectType objectType = EObjectType.None;
			IxteLix.Constants.EPayloadType payloadType = IxteLix.Constants.EPayloadType.Error;
			IxteLix.Constants.EPayloadType dataType = IxteLix.Constants.EPayloadType.Error;

			int versionNumber = -1;
			AnalyzeIncomingRoomRObject(originalCommand, out newCommand, out objectType, out versionNumber, out payloadType, out dataType);

			// This check runs before the target version is validated, so an object already at the
			// requested version is returned unchanged with true, even when that version is not 3.
			if (versionNumber == targetVersion) {
				// no need to convert, return the object
				// that was passed in
				newCommand = originalCommand;
				return success;
			}

			// The only target version is V3
			if (targetVersion != 3) {
				success = false;
			}

			if (success) {
				// A version of -1 means the analysis could not identify the object, so none of the
				// conversion paths below are tried.
				if (versionNumber != -1) {
					switch (objectType) {

					// if the incoming byte array is a packet,
					// then turn it into a packet, and turn
					// the packet into a class, otherwise turn it
					// into a payload, and turn the payload into
					// a class.
					case EObjectType.ByteArray:

						// The packet type is tested first, so when the analysis reports both a
						// payload type and a data type, the bytes are treated as a full packet.
						if (payloadType != IxteLix.Constants.EPayloadType.Error) {
							// Each step runs only while every earlier step has succeeded, and its
							// result feeds the next. The first failure leaves newCommand at
							// whatever was last assigned to it.
							oldPayloadOrPacket = GetRoomRPacketFromByteArray(versionNumber, originalCommand as byte[], ref success);
							if (success) {
								oldPacketClass = GetRoomRClassFromPacket(versionNumber, oldPayloadOrPacket, payloadType, ref success);
							}
							if (success) {
								newPacketClass = CopyRoomROldPacketClassToNewClass(versionNumber, oldPacketClass, payloadType, ref success);
							}
							if (success) {
								// Byte array input is returned as a byte array, so the caller gets
								// back the same kind of object it passed in.
								newCommand = GetRoomRByteArrayFromNewClass(newPacketClass, payloadType, ref success);
							}
						}
						else if (dataType != IxteLix.Constants.EPayloadType.Error) {
							oldPayloadOrPacket = GetRoomRPayloadFromByteArray(versionNumber, originalCommand as byte[], ref success);
							if (success) {
								oldPacketClass = GetRoomRClassFromPayload(versionNumber, oldPayloadOrPacket, dataType, ref success);
							}
							if (success) {
								newPacketClass = CopyRoomROldPayloadClassToNewClass(versionNumber, oldPacketClass, dataType, ref success);
							}
							if (success) {
								newCommand = GetRoomRPayloadByteArrayFromNewClass(newPacketClass, dataType, ref success);
							}
						}
						else {
							success = false;
						}
						break;

					// If the incoming packet object is a structure,
					// then to a conversion on that structure
					// to get the major data type, then do a conversion
					// on the major type to convert it.
					case EObjectType.PacketStructure:
						oldPacketClass = GetRoomRClassFromPacket(versionNumber, originalCommand, payloadType, ref success);
						if (success) {
							newPacketClass = CopyRoomROldPacketClassToNewClass(versionNumber, oldPacketClass, payloadType, ref success);
						}
						if (success) {
							newCommand = GetRoomRPacketStructureFromNewClass(newPacketClass, payloadType, ref success);
						}
						break;

					case EObjectType.PayloadStructure:
						oldPacketClass = GetRoomRClassFromPayload(versionNumber, originalCommand, dataType, ref success);
						if (success) {
							newPacketClass = CopyRoomROldPayloadClassToNewClass(versionNumber, oldPacketClass, dataType, ref success);
						}
						if (success) {
							newCommand = GetRoomRPayloadStructureFromNewClass(newPacketClass, dataType, ref success);
						}
						break;
					
					// if it is a class structure, then dig in to find which
					// class it is (packet or payload) and copy the
					// old class structure into the new class version.
					case EObjectType.Class:

						if (payloadType != IxteLix.Constants.EPayloadType.Error) {
							// A class is already decoded, so it goes straight to the copy step and
							// the result stays a class.
							newCommand = CopyRoomROldPacketClassToNewClass(versionNumber, originalCommand, payloadType, ref success);
						}
						else if (dataType != IxteLix.Constants.EPayloadType.Error) {
							newCommand = CopyRoomROldPayloadClassToNewClass(versionNumber, originalCommand, dataType, ref success);
						}
						else {
							success = false;
						}
						break;

					case EObjectType.None:
					default:
						success = false;
						break;
					}
				}

				else {
					success = false;
				}
			}

			return success;
		}


		/// <summary>
		/// Converts a device command to the target version. Unlike the room-control path, it has no
		/// payload-structure case, and byte arrays are decoded straight into a class.
		/// </summary>
		public bool ConvertEPACommand(object originalCommand, out object newCommand, ushort targetVersion) {
			bool success = true;
			newCommand = null;
			object oldPacketClass = null;
			object newPacketClass = null;
			EObjectType objectType = EObjectType.None;
			GardeLor.Constants.EPayloadType payloadType = GardeLor.Constants.EPayloadType.Error;
			GardeLor.Constants.EDataType dataType = GardeLor.Constants.EDataType.Error;

			int versionNumber = -1;
			AnalyzeIncomingEPAObject(originalCommand, out newCommand, out objectType, out versionNumber, out payloadType, out dataType);

			if (versionNumber == targetVersion) {
				// no need to convert, return the object
				// that was passed in
				newCommand = originalCommand;
				return success;
			}

			// The only target version is V3
			if (targetVersion != 3) {
				success = false;
			}

			if (success) {
				if (versionNumber != -1) {
					switch (objectType) {

					// if the incoming object is a byte array,
					// turn it into a class, copy the class into
					// the new class version, and turn that back
					// into a byte array.
					case EObjectType.ByteArray:

						oldPacketClass = GetEPAClassFromCPSByteArray(versionNumber, originalCommand, ref success);
						if (success) {
							newPacketClass = CopyEPAOldClassToNewClass(versionNumber, oldPacketClass, payloadType, ref success, targetVersion);
						}
						if (success) {
							// The original bytes and their version are passed on along with the
							// new class, so the rebuilt byte array can draw on the source command
							// as well.
							newCommand = GetEPAByteArrayFromNewClass(newPacketClass, payloadType, ref success, targetVersion, originalCommand, versionNumber);
						}
						
						break;

					// If the incoming packet object is a structure,
					// then to a conversion on that structure
					// to get the major data type, then do a conversion
					// on the major type to convert it.
					case EObjectType.PacketStructure:
						oldPacketClass = GetEPAClassFromPacket(versionNumber, originalCommand, payloadType, ref success);
						if (success) {
							newPacketClass = CopyEPAOldClassToNewClass(versionNumber, oldPacketClass, payloadType, ref success, targetVersion);
						}
						if (success) {
							newCommand = GetEPAPacketStructureFromNewClass(newPacketClass, payloadType, ref success, targetVersion);
						}
						break;
					
					// if it is a class structure, then copy the
					// old class structure into the new class version.
					case EObjectType.Class:

						newCommand = CopyEPAOldClassToNewClass(versionNumber, originalCommand, payloadType, ref success, targetVersion);
						break;

					case EObjectType.None:
					default:
						success = false;
						break;
					}
				}

				else {
					success = false;
				}
			}

			return success;
		}


		/// <summary>
		/// Converts a saved configuration to the target version. The result is always the new
		/// class, never bytes or a structure. Unlike the command converters, it does not return
		/// early when the versions already match.
		/// </summary>
		public bool ConvertFile(object originalKernel, out object newKernel, ushort targetVersion) {
			bool success = true;
			newKernel = null;
			object oldPayloadOrPacket = null;
			object oldPacketClass = null;
			byte[] fileBytes = null;
			EObjectType objectType = EObjectType.None;
			// This starts at 0, not -1, and the value from the analysis is used with no check for
			// an unknown version.
			int versionNumber = 0;
			IxteLix.Constants.EPayloadType payloadType = IxteLix.Constants.EPayloadType.Error;
			IxteLix.Constants.EPayloadType dataType = IxteLix.Constants.EPayloadType.Error;

			// first, find out what kind of object and which
			// version the incoming kernel is.
			AnalyzeIncomingRoomRObject(originalKernel, out newKernel, out objectType, out versionNumber, out payloadType, out dataType);

			// The only target version is V3
			if (targetVersion != 3) {
				success = false;
			}

			if (success) {

				switch (objectType) {
				// if the incoming kernel is a byte array, then
				// its either a packet or a payload.
				case EObjectType.ByteArray:
					if (success) {

						if (payloadType != IxteLix.Constants.EPayloadType.Error) {
							oldPayloadOrPacket = GetRoomRPacketFromByteArray(versionNumber, originalKernel as byte[], ref success);
							if (success) {
								oldPacketClass = GetRoomRClassFromPacket(versionNumber, oldPayloadOrPacket, payloadType, ref success);
							}
							if (success) {
								newKernel = CopyRoomROldPacketClassToNewClass(versionNumber, oldPacketClass, payloadType, ref success);
							}
						}
						else if (dataType != IxteLix.Constants.EPayloadType.Error) {
							oldPayloadOrPacket = GetRoomRPayloadFromByteArray(versionNumber, originalKernel as byte[], ref success);
							if (success) {
								oldPacketClass = GetRoomRClassFromPayload(versionNumber, oldPayloadOrPacket, dataType, ref success);
							}
							if (success) {
								newKernel = CopyRoomROldPayloadClassToNewClass(versionNumber, oldPacketClass, dataType, ref success);
							}
						}
						else {
							success = false;
						}
					}
					break;

				// if the incoming kernel IS a class, then
				// copy the source kernel over to the new class type.
				case EObjectType.Class:

					if (payloadType != IxteLix.Constants.EPayloadType.Error) {
						newKernel = CopyRoomROldPacketClassToNewClass(versionNumber, originalKernel, payloadType, ref success);
					}
					else if (dataType != IxteLix.Constants.EPayloadType.Error) {
						newKernel = CopyRoomROldPayloadClassToNewClass(versionNumber, originalKernel, dataType, ref success);
					}
					break;

				// if the incoming kernel is a filepath, then we
				// need to the file as a byte array, and try converting that.
				case EObjectType.FilePath:

					// The file is read and analysed again, which replaces the object type, version
					// and payload and data types found for the path string.
					fileBytes = GetBytesFromFile(originalKernel as string);
					AnalyzeIncomingRoomRObject(fileBytes, out newKernel, out objectType, out versionNumber, out payloadType, out dataType);

					// The packet type is tested first here as well, so packet handling wins when
					// both types are reported.
					if (payloadType != IxteLix.Constants.EPayloadType.Error) {
						oldPayloadOrPacket = GetRoomRPacketFromByteArray(versionNumber, fileBytes, ref success);
						if (success) {
							oldPacketClass = GetRoomRClassFromPacket(versionNumber, oldPayloadOrPacket, payloadType, ref success);
						}
						if (success) {
							newKernel = CopyRoomROldPacketClassToNewClass(versionNumber, oldPacketClass, payloadType, ref success);
						}
					}
					else if (dataType != IxteLix.Constants.EPayloadType.Error) {
						oldPayloadOrPacket = GetRoomRPayloadFromByteArray(versionNumber, fileBytes, ref success);
						if (success) {
							oldPacketClass = GetRoomRClassFromPayload(versionNumber, oldPayloadOrPacket, dataType, ref success);
						}
						if (success) {
							newKernel = CopyRoomROldPayloadClassToNewClass(versionNumber, oldPacketClass, dataType, ref success);
						}
					}
					else {
						success = false;
					}
					break;

				// If the incoming packet object is a structure,
				// then to a conversion on that structure
				// to get the major data type, then do a conversion
				// on the major type to convert it.
				case EObjectType.PacketStructure:

					if (success) {
						oldPacketClass = GetRoomRClassFromPacket(versionNumber, originalKernel, payloadType, ref success);
					}
					if (success) {
						newKernel = CopyRoomROldPacketClassToNewClass(versionNumber, oldPacketClass, payloadType, ref success);
					}
					break;

				case EObjectType.PayloadStructure:

					if (success) {
						oldPacketClass = GetRoomRClassFromPayload(versionNumber, originalKernel, dataType, ref success);
					}
					if (success) {
						newKernel = CopyRoomROldPayloadClassToNewClass(versionNumber, oldPacketClass, dataType, ref success);
					}
					break;

				case EObjectType.None:
				default:
					success = false;
					break;
				}
			}

			return success;
		}


		/// <summary>
		/// Reports whether the object's version differs from the target version, and returns the
		/// detected version through currentVersionNumber.
		/// </summary>
		public bool FileNeedsConverting(object originalKernel, ushort targetVersion, out ushort currentVersionNumber) {
			bool needsConverting = false;
			object newIncomingObject = null;
			EObjectType objectType = EObjectType.None;
			int versionNumber = 0;
			IxteLix.Constants.EPayloadType payloadType = IxteLix.Constants.EPayloadType.Error;
			IxteLix.Constants.EPayloadType dataType = IxteLix.Constants.EPayloadType.Error;

			// first, get the version number of the incoming kernel.
			AnalyzeIncomingRoomRObject(originalKernel, out newIncomingObject, out objectType, out versionNumber, out payloadType, out dataType);

			// The analysed version is narrowed to ushort. A result of -1 becomes 65535, which
			// differs from any ordinary target, so an unidentified object is reported as needing
			// conversion.
			currentVersionNumber = (ushort)versionNumber;

			// if the version number that is incoming is the
			// same as the requested version number, then
			// its not actually a file to convert.
			if (targetVersion != currentVersionNumber) {
				needsConverting = true;
			}

			return needsConverting;
		}

	}
}
