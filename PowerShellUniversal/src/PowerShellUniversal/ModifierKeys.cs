/*
 * Bit flags for modifier keys that combine by OR, so Ctrl plus Shift is 0x6.
 */
using System;

namespace PowerShellUniversal {
	[Flags]
	public enum ModifierKeys : uint {
		None = 0,

		Alt = 0x1,
		Ctrl = 0x2,
		Shift = 0x4,
		Win = 0x8
	}
}
