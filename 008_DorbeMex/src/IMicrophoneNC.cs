/*
 * Declares the empty interface that CMicrophoneNC implements; it adds no members.
 */
namespace DorbeMex
{
	public interface IMicrophoneNC
	{
	}
}
