/*
 * Contract adding a byte enable flag and a float value to the shared ID, validity, default,
 * equality and payload members; SetValues takes a COutputLineDELAY.
 */
namespace DorbeMex
{
    public interface IOutputLineDELAY
    {
		byte DELAY_ENABLE { get; set; }

		float DELAY_VALUE { get; set; }

		uint ID { get; set; }
		bool IsValid();
        void SetDefaultValues();

	    bool Equals( object other );
	    int GetHashCode();
	    bool GetPayloadData( out C1Packet.SPayload payload );
	    bool SetPayloadData( C1Packet.SPayload payload , bool isCopy = false);
		void SetValues( COutputLineDELAY outputlinedelay );
	}
}
