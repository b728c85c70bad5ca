/*
 * Contract adding a byte ACTION and a float GAIN to the shared ID, validity, default, equality and
 * payload members; SetValues takes a COutputLineGRAPHICEQ_10.
 */
namespace DorbeMex
{
    public interface IOutputLineGRAPHICEQ_10
    {
		byte GRAPHICEQ_10_ACTION { get; set; }

		float GRAPHICEQ_10_GAIN { get; set; }

		uint ID { get; set; }
		bool IsValid();
        void SetDefaultValues();

	    bool Equals( object other );
	    int GetHashCode();
	    bool GetPayloadData( out C1Packet.SPayload payload );
	    bool SetPayloadData( C1Packet.SPayload payload , bool isCopy = false);
		void SetValues( COutputLineGRAPHICEQ_10 outputlinegraphiceq_10 );
	}
}
