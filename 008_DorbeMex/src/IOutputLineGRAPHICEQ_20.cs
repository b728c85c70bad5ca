/*
 * Contract holding only an ID plus validity, default, equality and payload members; SetValues
 * takes the COutputLineGRAPHICEQ_20 type that IOutputLine exposes as a property.
 */
namespace DorbeMex
{
    public interface IOutputLineGRAPHICEQ_20
    {
		uint ID { get; set; }
		bool IsValid();
        void SetDefaultValues();

	    bool Equals( object other );
	    int GetHashCode();
	    bool GetPayloadData( out C1Packet.SPayload payload );
	    bool SetPayloadData( C1Packet.SPayload payload , bool isCopy = false);
		void SetValues( COutputLineGRAPHICEQ_20 outputlinegraphiceq_20 );
	}
}
