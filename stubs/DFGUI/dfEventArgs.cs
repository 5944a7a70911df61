// Replacement for the df GUI library's input event arguments: each names the control the input
// went to; key events carry the character typed.
public class dfControlEventArgs
{
	public dfControlEventArgs(dfControl source)
	{
		Source = source;
	}

	public dfControl Source { get; }
}

public class dfMouseEventArgs : dfControlEventArgs
{
	public dfMouseEventArgs(dfControl source) : base(source) { }
}

public class dfKeyEventArgs : dfControlEventArgs
{
	public dfKeyEventArgs(dfControl source, char character) : base(source)
	{
		Character = character;
	}

	public char Character { get; }
}

public class dfDragEventArgs : dfControlEventArgs
{
	public dfDragEventArgs(dfControl source) : base(source) { }
}

public class dfTouchEventArgs : dfControlEventArgs
{
	public dfTouchEventArgs(dfControl source) : base(source) { }
}

public class dfFocusEventArgs : dfControlEventArgs
{
	public dfFocusEventArgs(dfControl source) : base(source) { }
}
