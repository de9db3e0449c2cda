/*
 * Declares an empty internal class and a plain struct of four unsigned 32-bit integer fields.
 */

internal class EmptyClass {
	public EmptyClass() {
	}
}


internal struct ABCDStruct
{
	public uint A;
	public uint B;
	public uint C;
	public uint D;
}
