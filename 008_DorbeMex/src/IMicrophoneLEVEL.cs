/*
 * Declares the empty interface that CMicrophoneLEVEL implements; it adds no members.
 */
namespace DorbeMex
{
	public interface IMicrophoneLEVEL
	{
	}
}
