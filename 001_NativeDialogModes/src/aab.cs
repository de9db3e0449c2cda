/*
 * Declares two void callback types: one takes no arguments, and the other receives a CEvent.
 */
using System.Configuration.Assemblies;
using System.Diagnostics.CodeAnalysis;
using System.Reflection.Emit;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;
public delegate void EventHandlerFunction();

public delegate void DataEventHandlerFunction(CEvent e);
