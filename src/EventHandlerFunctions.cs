/*
 * Declares two void callback types: one takes no arguments, and the other receives a CEvent.
 */
public delegate void EventHandlerFunction();

public delegate void DataEventHandlerFunction(CEvent e);
