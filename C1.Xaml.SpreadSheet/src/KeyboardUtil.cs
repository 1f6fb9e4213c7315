using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Windows.ApplicationModel.Core;
using Windows.Foundation;
using Windows.System;
using Windows.UI.Core;
using Windows.UI.Input;
using Windows.UI.Xaml;

namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// Turns key events into the character they type, using a fixed table keyed by virtual key and
    /// platform key code. It also keeps modifier flags that code can set in addition to the live
    /// keyboard state.
    /// </summary>
    public static class KeyboardUtil
	{
		static bool _shift;
		static bool _ctrl;
		static bool _alt;
		static Dictionary<int, char> _charMap;

		public static bool Shift
		{
			// Shift counts as down if the window reports it down or the internal flag was set, so
			// either source is enough.
			get { return (Window.Current.CoreWindow.GetKeyState(VirtualKey.Shift) & CoreVirtualKeyStates.Down) != 0 || _shift; }
			internal set { _shift = value; }
		}
		public static bool Ctrl
		{
			get { return (Window.Current.CoreWindow.GetKeyState(VirtualKey.Control) & CoreVirtualKeyStates.Down) != 0 || _ctrl; }
			internal set { _ctrl = value; }
		}
		public static bool Alt
		{
			// Alt comes only from the internal flag. The window key state is never read for it.
			get { return _alt; }
			internal set { _alt = value; }
		}
		internal static bool Command
		{
			// Command is an alias for Ctrl.
			get { return Ctrl; }
		}

		internal static string GetKeyString(KeyEventArgs e)
		{
			return KeyboardUtil.GetKeyString(new C1KeyEventArgs(e));
		}

		internal static string GetKeyString(C1KeyEventArgs e)
		{
			// Ctrl chords never yield typed text, so this returns null for them. It also returns
			// null for any key not in the table.
			if (Ctrl)
			{
				return null;
			}
			// Key goes in the high part and the platform code in the low byte. For example, Key 65
			// with code 30 gives 65*256+30 = 16670. The code must stay below 256 for GetKeyArgs to
			// recover Key by shifting.
			int charCode = (int)e.Key * 256 + e.PlatformKeyCode;
			// Unshifted codes are stored negated, so one key has two entries: -16670 without Shift
			// and 16670 with it.
			if (!Shift)
			{
				charCode = charCode * -1;
			}
			char c;
			if (GetCharacterMap().TryGetValue(charCode, out c))
			{
				return new string(c, 1);
			}
			return null;
		}

		/// <summary>
		/// The table is built once on first use and shared afterwards. Keypad keys appear only as
		/// negative entries, so they yield null while Shift is held.
		/// </summary>
		private static Dictionary<int, char> GetCharacterMap()
		{
			if (_charMap == null)
			{
				_charMap = new Dictionary<int, char>();
				// Unshifted
				_charMap[-2336] = ' '; // Space
				_charMap[-5168] = '0'; // Number key 0, unshifted
				_charMap[-5425] = '1'; // Number key 1, unshifted
				_charMap[-5682] = '2'; // Number key 2, unshifted
				_charMap[-5939] = '3'; // Number key 3, unshifted
				_charMap[-6196] = '4'; // Number key 4, unshifted
				_charMap[-6453] = '5'; // Number key 5, unshifted
				_charMap[-6710] = '6'; // Number key 6, unshifted
				_charMap[-6967] = '7'; // Number key 7, unshifted
				_charMap[-7224] = '8'; // Number key 8, unshifted
				_charMap[-7481] = '9'; // Number key 9, unshifted
				_charMap[-7745] = 'a'; // [a], unshifted
				_charMap[-8002] = 'b'; // [b], unshifted
				_charMap[-8259] = 'c'; // [c], unshifted
				_charMap[-8516] = 'd'; // [d], unshifted
				_charMap[-8773] = 'e'; // [e], unshifted
				_charMap[-9030] = 'f'; // [f], unshifted
				_charMap[-9287] = 'g'; // [g], unshifted
				_charMap[-9544] = 'h'; // [h], unshifted
				_charMap[-9801] = 'i'; // [i], unshifted
				_charMap[-10058] = 'j'; // [j], unshifted
				_charMap[-10315] = 'k'; // [k], unshifted
				_charMap[-10572] = 'l'; // [l], unshifted
				_charMap[-10829] = 'm'; // [m], unshifted
				_charMap[-11086] = 'n'; // [n], unshifted
				_charMap[-11343] = 'o'; // [o], unshifted
				_charMap[-11600] = 'p'; // [p], unshifted
				_charMap[-11857] = 'q'; // [q], unshifted
				_charMap[-12114] = 'r'; // [r], unshifted
				_charMap[-12371] = 's'; // [s], unshifted
				_charMap[-12628] = 't'; // [t], unshifted
				_charMap[-12885] = 'u'; // [u], unshifted
				_charMap[-13142] = 'v'; // [v], unshifted
				_charMap[-13399] = 'w'; // [w], unshifted
				_charMap[-13656] = 'x'; // [x], unshifted
				_charMap[-13913] = 'y'; // [y], unshifted
				_charMap[-14170] = 'z'; // [z], unshifted
				_charMap[-65466] = ';'; // OEM semicolon, colon
				_charMap[-65467] = '='; // OEM Plus and equals
				_charMap[-65468] = ','; // OEM Comma and lesser than
				_charMap[-65469] = '-'; // OEM Minus and underscore
				_charMap[-65470] = '.'; // OEM period
				_charMap[-65471] = '/'; // OEM slash and question mark
				_charMap[-65472] = '`'; // OEM tilde
				_charMap[-65499] = '['; // Open bracket
				_charMap[-65500] = '\\'; // Pipe
				_charMap[-65501] = ']'; // Close bracket
				_charMap[-65502] = '\''; // Quote
				// Shift key pressed
				_charMap[2336] = ' ';
				_charMap[5168] = ')';
				_charMap[5425] = '!';
				_charMap[5682] = '@';
				_charMap[5939] = '#';
				_charMap[6196] = '$';
				_charMap[6453] = '%';
				_charMap[6710] = '^';
				_charMap[6967] = '&';
				_charMap[7224] = '*';
				_charMap[7481] = '(';
				_charMap[7745] = 'A'; // [a], shifted
				_charMap[8002] = 'B'; // [b], shifted
				_charMap[8259] = 'C'; // [c], shifted
				_charMap[8516] = 'D'; // [d], shifted
				_charMap[8773] = 'E'; // [e], shifted
				_charMap[9030] = 'F'; // [f], shifted
				_charMap[9287] = 'G'; // [g], shifted
				_charMap[9544] = 'H'; // [h], shifted
				_charMap[9801] = 'I'; // [i], shifted
				_charMap[10058] = 'J'; // [j], shifted
				_charMap[10315] = 'K'; // [k], shifted
				_charMap[10572] = 'L'; // [l], shifted
				_charMap[10829] = 'M'; // [m], shifted
				_charMap[11086] = 'N'; // [n], shifted
				_charMap[11343] = 'O'; // [o], shifted
				_charMap[11600] = 'P'; // [p], shifted
				_charMap[11857] = 'Q'; // [q], shifted
				_charMap[12114] = 'R'; // [r], shifted
				_charMap[12371] = 'S'; // [s], shifted
				_charMap[12628] = 'T'; // [t], shifted
				_charMap[12885] = 'U'; // [u], shifted
				_charMap[13142] = 'V'; // [v], shifted
				_charMap[13399] = 'W'; // [w], shifted
				_charMap[13656] = 'X'; // [x], shifted
				_charMap[13913] = 'Y'; // [y], shifted
				_charMap[14170] = 'Z'; // [z], shifted
				_charMap[65466] = ':'; // OEM semicolon, colon, shifted
				_charMap[65467] = '+'; // OEM Plus and equals, shifted
				_charMap[65468] = '<'; // OEM Comma and lesser than, shifted
				_charMap[65469] = '_'; // OEM Minus and underscore, shifted
				_charMap[65470] = '>'; // OEM period, greater than, shifted
				_charMap[65471] = '?'; // OEM slash and question mark, shifted
				_charMap[65472] = '~'; // OEM tilde, shifted
				_charMap[65499] = '{'; // Open bracket, shifted
				_charMap[65500] = '|'; // Pipe, shifted
				_charMap[65501] = '}'; // Close bracket, shifted
				_charMap[65502] = '"'; // Quotes, shifted
				// Direct key pad numerical mapping
				_charMap[-17504] = '0'; // Key pad '0'
				_charMap[-17761] = '1'; // Key pad '1'
				_charMap[-18018] = '2'; // Key pad '2'
				_charMap[-18275] = '3'; // Key pad '3'
				_charMap[-18532] = '4'; // Key pad '4'
				_charMap[-18789] = '5'; // Key pad '5'
				_charMap[-19046] = '6'; // Key pad '6'
				_charMap[-19303] = '7'; // Key pad '7'
				_charMap[-19560] = '8'; // Key pad '8'
				_charMap[-19817] = '9'; // Key pad '9'
				_charMap[-20331] = '+'; // Key pad '+'
				_charMap[-20589] = '-'; // Key pad '-'
				_charMap[-21103] = '/'; // Key pad '/'
				_charMap[-20074] = '*'; // Key pad '*'
				_charMap[-20846] = '.'; // Key pad '.'
			}
			return _charMap;
		}

		/// <summary>
		/// Reverse lookup by character. Only Key is filled, recovered as abs(code) &gt;&gt; 8, and
		/// the sign that carries Shift is dropped. A character with no entry gives empty args. For
		/// characters listed more than once, such as digits and space, the result comes from
		/// whichever entry enumeration meets first.
		/// </summary>
		internal static C1KeyEventArgs GetKeyArgs(char c)
		{
			foreach (KeyValuePair<int, char> kvp in GetCharacterMap())
			{
				if (kvp.Value == c)
				{
					C1KeyEventArgs e = new C1KeyEventArgs()
					{
						Key = (VirtualKey)(Math.Abs(kvp.Key) >> 8),
					};
					return e;
				}
			}
			return new C1KeyEventArgs();
		}
	}
}
