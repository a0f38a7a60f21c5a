/*
 * Debugger system ids; the bootstrap hands this enum type to Debugger.Init, and MAX_SYSTEMS is 39.
 */
using Core.Debugging;

public class IdleFishingSystems
{
	public enum Systems
	{
		Apollo_SERVER = 38,
		MAX_SYSTEMS
	}
}
