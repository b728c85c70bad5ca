/*
 * Represents a route from an input channel to an output channel, each tagged with a RoutableType,
 * plus an attenuation held as text and a crosspoint type. It is built from plain values or from a
 * CCrosspoint and written as a "Crosspoint" XML element. GetRmrObject converts it back to a
 * CCrosspoint, parsing the attenuation text into a decimal.
 */
using System;
using System.Xml.Linq;
using Common.Interfaces;
using IxteLix;
using Common;
using static Common.Utahsystem;

namespace Model
{
	public class Crosspoint : ModelNotifyChanged, ISerialize
	{
		private uint _inputID;
		private RoutableType _inputRouteType;
		private uint _outputID;
		private RoutableType _outputRouteType;
		private string _attenuation;
		private CrosspointType _cpType;
		

		public Crosspoint(uint inputID, RoutableType inputRouteType, uint outputID, RoutableType outputRouteType, string attenuation, CrosspointType cpType)
		{
			_inputID = inputID;
			_inputRouteType = inputRouteType;
			_outputID = outputID;
			_outputRouteType = outputRouteType;
			_attenuation = attenuation;
			_cpType = cpType;
		}

		public XElement Serialize()
		{
			return new XElement("Crosspoint",
				new XAttribute ("InputID", _inputID),
				new XAttribute("OutputID", _outputID),
				new XAttribute("InputRoutableType", (int)_inputRouteType),
				new XAttribute("OutputRoutableType", (int)_outputRouteType),
				new XAttribute("Attenuation", _attenuation),
				new XAttribute("CrosspointType", (int)_cpType));
		}

		public Crosspoint(CCrosspoint cCpt)
		{
			_inputID = cCpt.InputChannelID;
			_inputRouteType = (RoutableType)cCpt.InputRoutableType;
			_outputID = cCpt.OutputChannelID;
			_outputRouteType = (RoutableType)cCpt.OutputRoutableType;
			_cpType = (CrosspointType)cCpt.CrosspointType;

			// Distribution matrix crosspoints get an empty attenuation string, and any value
			// carried by the protocol object is dropped.
			if (_cpType == CrosspointType.CT_DistributionMtrx)
			{
				_attenuation = string.Empty;
			}
			else
			{
				// The text is formatted with the current culture, which is the same culture
				// Convert.ToDecimal uses when GetRmrObject parses it back.
				_attenuation = cCpt.Attenuation.ToString ();
			}
		}

		public RoutableType InputRoutableType
		{
			get
			{
				return _inputRouteType;
			}
		}

		public RoutableType OutputRoutableType
		{
			get
			{
				return _outputRouteType;
			}
		}

		public uint InputID
		{
			get { return _inputID; }
			private set { _inputID = value; }
		}

		public uint OutputID
		{
			get { return _outputID; }
			private set { _outputID = value; }
		}

		public string Attenuation
		{
			get
			{
				return _attenuation;
			}

			set
			{
				_attenuation = value;
			}
		}
		public CrosspointType CPType
		{
			get
			{
				return _cpType;
			}

			set
			{
				_cpType = value;
			}
		}

		internal CCrosspoint GetRmrObject()
		{
			CCrosspoint _cCrossPoint = new CCrosspoint();
			_cCrossPoint.InputChannelID = _inputID;
			_cCrossPoint.OutputChannelID = _outputID;
			_cCrossPoint.CrosspointType = (ushort)_cpType;
			// An empty string, as stored for distribution matrix crosspoints, becomes 0. Text that
			// fails to parse, such as "abc", is caught below and also gives 0. A null string
			// reaches Convert.ToDecimal, which returns 0.
			if (_attenuation == string.Empty)
			{
				_cCrossPoint.Attenuation = (decimal)0.0;
			}
			else
			{
				try
				{
					_cCrossPoint.Attenuation = Convert.ToDecimal(_attenuation);
				}
				catch
				{
					_cCrossPoint.Attenuation = (decimal)0.0;
				}
			}
			_cCrossPoint.InputRoutableType = (ushort)_inputRouteType;
			_cCrossPoint.OutputRoutableType = (ushort)_outputRouteType;
				
			return _cCrossPoint;
		}
	}
}
