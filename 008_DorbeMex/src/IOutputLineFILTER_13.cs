/*
 * Contract holding only an ID plus validity, default, equality and payload members; SetValues
 * takes the COutputLineFILTER_13 type that IOutputLine exposes.
 */
namespace DorbeMex
{
    public interface IOutputLineFILTER_13
    {
		uint ID { get; set; }
		bool IsValid();
        void SetDefaultValues();

	    bool Equals( object other );
	    int GetHashCode();
	    bool GetPayloadData( out C1Packet.SPayload payload );
	    bool SetPayloadData( C1Packet.SPayload payload , bool isCopy = false);
		void SetValues( COutputLineFILTER_13 outputlinefilter_13 );
	}
}
