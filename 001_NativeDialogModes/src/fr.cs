/*
 * Declares an empty internal class and a plain struct of four unsigned 32-bit integer fields.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;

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
