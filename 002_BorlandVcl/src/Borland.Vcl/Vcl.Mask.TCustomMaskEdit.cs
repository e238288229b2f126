/*
 * Implements a masked edit control on top of TCustomEdit. The native edit holds the formatted text
 * (EditText), with mask literals and blank characters in place, while Text strips them out or
 * keeps them when the mask asks for saving. KeyDown and KeyPress intercept keystrokes and check
 * them against the mask in InputChar and DoInputChar. Accepted characters are written with
 * EM_REPLACESEL, and deletions overwrite with FMaskBlank, so typing leaves the text length
 * unchanged. SetCursor shows the caret as a one-character selection, and FCaretPos tracks the
 * logical caret between calls. Paste, cut, focus, mouse and exit messages reuse the same helpers,
 * and validation runs on Enter and on exit.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Borland.Delphi;

namespace Borland.Vcl
{
	[TUnitNameAttribute("Borland.Vcl.Mask")]
	public partial class TCustomMaskEdit : TCustomEdit
	{
		/// <summary>
		/// Mouse X at left button down; WMLButtonUp compares it with the release X to tell which
		/// way a drag selected.
		/// </summary>
		internal short FBtnDownX;
		/// <summary>
		/// True when the mask keeps literals in Text; GetText then re-adds formatting and SetText
		/// expects formatted input.
		/// </summary>
		internal bool FMaskSave;
		/// <summary>
		/// Logical caret offset (0-based into EditText), kept apart from the selection because a
		/// masked caret is shown as a one-character selection; shift-arrow and Home/End update it.
		/// </summary>
		internal int FCaretPos;
		/// <summary>
		/// Backing store for EditMask; changed only in ReformatText, which also recomputes the
		/// derived fields below.
		/// </summary>
		internal string FEditMask;
		/// <summary>
		/// Character shown in unfilled mask positions; RemoveEditFormat trims it and turns
		/// remaining ones into spaces.
		/// </summary>
		internal char FMaskBlank;
		/// <summary>
		/// Flags: msMasked follows whether a mask is present, msDBSetText suppresses design-time
		/// validation in SetText, msReEnter is set when ValidateEdit fails.
		/// </summary>
		internal TMaskedState FMaskState;
		/// <summary>
		/// Length of the formatted text, computed from the mask in ReformatText; caps caret
		/// positions and MaxLength.
		/// </summary>
		internal int FMaxChars;
		/// <summary>
		/// EditText as of the last CMTextChanged; Reset restores it on Escape.
		/// </summary>
		internal string FOldValue;
		/// <summary>
		/// True while SetCursor sends its simulated keystrokes, so KeyDown and KeyUp skip the
		/// inherited handlers for them.
		/// </summary>
		internal bool FSettingCursor;

		private const int WM_SETFOCUS = 0x0007;
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_LBUTTONUP = 0x0202;
		private const int WM_CUT = 0x0300;
		private const int WM_PASTE = 0x0302;
		private const int CM_BASE = 0xB000;
		private const int CM_TEXTCHANGED = CM_BASE + 18;
		private const int CM_EXIT = CM_BASE + 27;
		private const int CM_WANTSPECIALKEY = CM_BASE + 30;
		private const uint WM_KEYDOWN = 0x0100;
		private const uint WM_KEYUP = 0x0101;
		private const uint EM_SETSEL = 0x00B1;
		private const uint EM_REPLACESEL = 0x00C2;
		private const uint CF_TEXT = 1;
		private const uint CF_UNICODETEXT = 13;
		private const int VK_SHIFT = 0x10;

		/// <summary>
		/// Copies Count characters from a 1-based Index like Delphi's Copy: Index below 1 becomes
		/// 1, Index past the end or Count of zero or less gives empty, and Count is cut to what
		/// remains. Example: CopyStr("abcde", 4, 10) clips Count to 2 and returns "de"; a null
		/// Value counts as length 0 and yields empty.
		/// </summary>
		private static string CopyStr(string Value, int Index, int Count)
		{
			int Length = Value?.Length ?? 0;
			if (Index < 1)
			{
				Index = 1;
			}
			if ((Index > Length) || (Count <= 0))
			{
				return string.Empty;
			}
			if (Count > Length - Index + 1)
			{
				Count = Length - Index + 1;
			}
			return Value.Substring(Index - 1, Count);
		}

		/// <summary>
		/// Replaces the character at a 0-based Index, unlike the 1-based CopyStr; an Index outside
		/// the string throws IndexOutOfRangeException.
		/// </summary>
		private static void SetChar(ref string Value, int Index, char NewChar)
		{
			char[] Chars = Value.ToCharArray();
			Chars[Index] = NewChar;
			Value = new string(Chars);
		}

		/// <summary>
		/// Checks one character against the mask character at the 1-based MaskOffset and may
		/// rewrite it. Literal positions force NewChar to the literal, and letters follow the case
		/// directive in force at that offset. Returns false only for rejected characters; mask
		/// characters the switch does not list accept anything unchanged.
		/// </summary>
		internal bool DoInputChar(ref char NewChar, int MaskOffset)
		{
			bool result;
			TMaskCharType CType;
			string NewValue;
			TMaskDirectives Directive;
			result = true;
			CType = Borland.Vcl.Units.MaskUtils.MaskGetCharType(this.EditMask, MaskOffset);

			// Special handling for literals like the numeric group separator
			if ((CType == TMaskCharType.mcLiteral) || (CType == TMaskCharType.mcIntlLiteral))
			{
				// A literal position accepts any input and substitutes its own character, which is
				// how InputString carries literals into pasted text.
				NewChar = Borland.Vcl.Units.MaskUtils.MaskIntlLiteralToChar(this.EditMask[MaskOffset - 1]);
			} else
			{
				Directive = Borland.Vcl.Units.MaskUtils.MaskGetCurrentDirectives(this.EditMask, MaskOffset);
				switch (this.EditMask[MaskOffset - 1])
				{
					case '0': // digit
					case '9': // digit
						if ((NewChar < '0') || (NewChar > '9'))
						{
							result = false;
						}
						break;
					case '#': // digit, space, plus or minus
						if (!(((NewChar >= '0') && (NewChar <= '9')) || (NewChar == ' ') || (NewChar == '+') || (NewChar == '-')))
						{
							result = false;
						}
						break;
					case 'C': // any character, letters follow the case directive
					case 'c': // any character, letters follow the case directive
						// Non-letters are accepted unchanged; only letters go through the case
						// conversion below.
						if (Borland.Vcl.Units.Windows.IsCharAlpha(NewChar) == (Borland.Delphi.LongBool)0)
						{
							break;
						}
						// A one-character string lets WideUpperCase or WideLowerCase be applied;
						// upper case wins when both directives are set.
						NewValue = " ";
						SetChar(ref NewValue, 0, NewChar);
						if ((Directive & TMaskDirectives.mdUpperCase) != 0)
						{
							NewValue = Borland.Vcl.Units.SysUtils.WideUpperCase(NewValue);
						} else
						{
							if ((Directive & TMaskDirectives.mdLowerCase) != 0)
							{
								NewValue = Borland.Vcl.Units.SysUtils.WideLowerCase(NewValue);
							}
						}
						NewChar = NewValue[0];
						break;
					case 'A': // letter or digit
					case 'a': // letter or digit
					case 'L': // letter
					case 'l': // letter
						NewValue = " ";
						SetChar(ref NewValue, 0, NewChar);
						// 'L' and 'l' reject non-letters; 'A' and 'a' also accept digits, which
						// stay unchanged because NewValue still holds the original character.
						if (Borland.Vcl.Units.Windows.IsCharAlpha(NewChar) == (Borland.Delphi.LongBool)0)
						{
							result = false;
							if (((this.EditMask[MaskOffset - 1] == 'A') || (this.EditMask[MaskOffset - 1] == 'a')) && (Borland.Vcl.Units.Windows.IsCharAlphaNumeric(NewChar) != (Borland.Delphi.LongBool)0))
							{
								result = true;
							}
						} else
						{
							if ((Directive & TMaskDirectives.mdUpperCase) != 0)
							{
								NewValue = Borland.Vcl.Units.SysUtils.WideUpperCase(NewValue);
							} else
							{
								if ((Directive & TMaskDirectives.mdLowerCase) != 0)
								{
									NewValue = Borland.Vcl.Units.SysUtils.WideLowerCase(NewValue);
								}
							}
						}
						NewChar = NewValue[0];
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// Tests a typed character against the mask at the 0-based text Offset; without a mask
		/// everything passes. If the character is rejected at an input position but equals the
		/// first literal that follows, the cursor jumps to that literal. False is then returned
		/// without a beep, so typing a separator skips ahead instead of being inserted. Other
		/// rejections beep.
		/// </summary>
		internal bool InputChar(ref char NewChar, int Offset)
		{
			bool result;
			int MaskOffset;
			TMaskCharType CType;
			char OrigChar;
			result = true;
			if (!string.IsNullOrEmpty(this.EditMask))
			{
				result = false;
				MaskOffset = Borland.Vcl.Units.MaskUtils.OffsetToMaskOffset(this.EditMask, Offset);
				// A negative mask offset leaves result false, so the beep below sounds.
				if (MaskOffset >= 0)
				{
					CType = Borland.Vcl.Units.MaskUtils.MaskGetCharType(this.EditMask, MaskOffset);
					OrigChar = NewChar;
					result = DoInputChar(ref NewChar, MaskOffset);
					if ((!result) && ((CType == TMaskCharType.mcMask) || (CType == TMaskCharType.mcMaskOpt)))
					{
						// Find next mask char that matches our char
						MaskOffset = this.FindLiteralChar(MaskOffset, OrigChar);
						// FindLiteralChar returns -1 when the literal does not match, so only a
						// real match moves the cursor.
						if (MaskOffset > 0)
						{
							// Adjust Offset back to viewable edit text offset and position
							// the cursor to that offset
							Offset = Borland.Vcl.Units.MaskUtils.MaskOffsetToOffset(this.EditMask, MaskOffset);
							this.SetCursor(Offset);
							return result;
						}
					}
				}
			}
			// Let the user know the input is invalid
			if (!result)
			{
				Borland.Vcl.Units.Windows.MessageBeep(0);
			}
			return result;
		}

		/// <summary>
		/// Overwrites Len text characters from the 0-based Offset with FMaskBlank and leaves
		/// literals in place, so the string keeps its length. NewPos is the 1-based text position
		/// and StopAtLen the first one past the range. Mask entries of other types take no text
		/// position and do not advance NewPos. Example: Offset 2 and Len 2 give NewPos 3 and
		/// StopAtLen 5, so text indices 2 and 3 are visited.
		/// </summary>
		internal bool DeleteSelection(ref string Value, int Offset, int Len)
		{
			bool result;
			int NewPos;
			int I;
			int MaskOffset;
			TMaskCharType CType;
			int StopAtLen;
			int EditMaskLength;
			result = true;
			if (Len != 0)
			{
				NewPos = Offset + 1;
				StopAtLen = NewPos + Len;
				MaskOffset = Borland.Vcl.Units.MaskUtils.OffsetToMaskOffset(this.EditMask, Offset);
				if (MaskOffset >= 0)
				{
					I = MaskOffset;
					EditMaskLength = this.EditMask?.Length ?? 0;
					if (EditMaskLength >= I)
					{
						// Raised by one so the do-while visits mask offsets up to and including
						// the last.
						EditMaskLength = EditMaskLength + 1;
						do 
						{
							CType = Borland.Vcl.Units.MaskUtils.MaskGetCharType(this.EditMask, I);
							if ((CType == TMaskCharType.mcLiteral) || (CType == TMaskCharType.mcIntlLiteral))
							{
								NewPos = NewPos + 1;
							} else
							{
								if ((CType == TMaskCharType.mcMask) || (CType == TMaskCharType.mcMaskOpt))
								{
									SetChar(ref Value, NewPos - 1, this.FMaskBlank);
									NewPos = NewPos + 1;
								}
							}
							if (NewPos >= StopAtLen)
							{
								break;
							}
							I = I + 1;
						} while (I != EditMaskLength);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Merges NewValue into Value at the 0-based Offset and returns the caret offset after the
		/// last character placed. Each incoming character is filtered by DoInputChar, and rejected
		/// ones become FMaskBlank. Where a mask literal differs from the incoming character, the
		/// literal is spliced in and the character moves on a position. Example: for mask "00-00"
		/// with '-' a literal, Offset 0 and "1234" give "12-34" and a result of 5.
		/// </summary>
		internal int InputString(ref string Value, [In] string NewValue, int Offset)
		{
			int result;
			int TmpI;
			int I, MaskPos;
			TMaskCharType CType;
			char KeyC;
			int NewStrPos;
			result = Offset;
			if (!string.IsNullOrEmpty(NewValue))
			{
				NewStrPos = 1;
				MaskPos = Borland.Vcl.Units.MaskUtils.OffsetToMaskOffset(this.EditMask, Offset);
				if (MaskPos >= 0)
				{
					for (I = MaskPos; I <= (this.EditMask?.Length ?? 0); I++)
					{
						CType = Borland.Vcl.Units.MaskUtils.MaskGetCharType(this.EditMask, I);
						if ((CType == TMaskCharType.mcLiteral) || (CType == TMaskCharType.mcIntlLiteral) || (CType == TMaskCharType.mcMask) || (CType == TMaskCharType.mcMaskOpt))
						{
							KeyC = NewValue[NewStrPos - 1];
							if (!DoInputChar(ref KeyC, I))
							{
								KeyC = this.FMaskBlank;
							}
							if ((CType == TMaskCharType.mcMask) || (CType == TMaskCharType.mcMaskOpt) || (KeyC == NewValue[NewStrPos - 1]))
							{
								SetChar(ref NewValue, NewStrPos - 1, KeyC);
							} else
							{
								NewValue = CopyStr(NewValue, 1, NewStrPos - 1) + KeyC.ToString() + CopyStr(NewValue, NewStrPos, (NewValue?.Length ?? 0) - NewStrPos + 1);
							}
							NewStrPos = NewStrPos + 1;
						}
						// Stops once the text would pass FMaxChars or every character of NewValue
						// is placed; the check runs on every mask entry, including ones that take
						// no text position.
						if ((NewStrPos + Offset > this.FMaxChars) || (NewStrPos > (NewValue?.Length ?? 0)))
						{
							break;
						}
					}
					// When it fits, the tail of Value after the replaced span is kept, capped at
					// FMaxChars in total; otherwise NewValue is cut at FMaxChars and the tail
					// dropped.
					if ((Offset + (NewValue?.Length ?? 0)) < this.FMaxChars)
					{
						Value = CopyStr(Value, 1, Offset) + NewValue + CopyStr(Value, Offset + (NewValue?.Length ?? 0) + 1, this.FMaxChars - (Offset + (NewValue?.Length ?? 0)));
					} else
					{
						TmpI = Offset;
						Value = CopyStr(Value, 1, Offset) + CopyStr(NewValue, 1, this.FMaxChars - TmpI);
					}
					// NewStrPos is one past the last placed character, so this is Offset plus the
					// count placed.
					result = NewStrPos + Offset - 1;
				}
			}
			return result;
		}

		/// <summary>
		/// Active picks FMaskBlank for empty positions (text shown in the control); otherwise
		/// spaces are used (the value GetText returns when FMaskSave is set).
		/// </summary>
		internal string AddEditFormat([In] string Value, bool Active)
		{
			string result;
			if ((!Active))
			{
				result = Borland.Vcl.Units.MaskUtils.MaskDoFormatText(this.EditMask, Value, ' ');
			} else
			{
				result = Borland.Vcl.Units.MaskUtils.MaskDoFormatText(this.EditMask, Value, this.FMaskBlank);
			}
			return result;
		}

		/// <summary>
		/// Turns displayed text into the bare value. Literals are cut out, then blanks are trimmed
		/// from the left when the mask starts with the reverse-direction directive and from the
		/// right otherwise. Any FMaskBlank left inside becomes a space. Example: with '_' as blank
		/// and mask "00-00", "12-__" becomes "12__" and then "12".
		/// </summary>
		internal string RemoveEditFormat([In] string Value)
		{
			string result;
			int StrippedLength;
			int I, MaskPos, EditMaskLength;
			TMaskCharType CType;
			TMaskDirectives Directive;
			I = 1;
			result = Value;
			MaskPos = 1;
			EditMaskLength = this.EditMask?.Length ?? 0;
			if (EditMaskLength >= MaskPos)
			{
				EditMaskLength = EditMaskLength + 1;
				do 
				{
					CType = Borland.Vcl.Units.MaskUtils.MaskGetCharType(this.EditMask, MaskPos);
					if ((CType == TMaskCharType.mcLiteral) || (CType == TMaskCharType.mcIntlLiteral))
					{
						result = CopyStr(result, 1, I - 1) + CopyStr(result, I + 1, (result?.Length ?? 0) - I);
					}
					if ((CType == TMaskCharType.mcMask) || (CType == TMaskCharType.mcMaskOpt))
					{
						I = I + 1;
					}
					MaskPos = MaskPos + 1;
				} while (MaskPos != EditMaskLength);
			}
			// Left trim the stripped string
			Directive = Borland.Vcl.Units.MaskUtils.MaskGetCurrentDirectives(this.EditMask, 1);
			if ((Directive & TMaskDirectives.mdReverseDir) != 0)
			{
				I = 1;
				StrippedLength = result?.Length ?? 0;
				while ((I <= StrippedLength) && (result[I - 1] == this.FMaskBlank))
				{
					I = I + 1;
				}
				if (I != 1)
				{
					result = CopyStr(result, I, (result?.Length ?? 0) - I + 1);
					// delete leading blanks
				}
			} else
			{
				// Right trim the stripped string
				StrippedLength = result?.Length ?? 0;
				// Counts from the end and drops one trailing blank per step until a non-blank is
				// met.
				for (I = 1; I <= StrippedLength; I++)
				{
					if (result[StrippedLength - I + 1 - 1] != this.FMaskBlank)
					{
						break;
					}
					result = result.Substring(0, result.Length - 1);
				}
			}
			if (this.FMaskBlank != ' ')
			{
				for (I = 1; I <= (result?.Length ?? 0); I++)
				{
					if (result[I - 1] == this.FMaskBlank)
					{
						SetChar(ref result, I - 1, ' ');
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Searches forward from MaskOffset (exclusive) for the first literal, skipping input
		/// positions, and returns its 1-based offset only if it equals InChar. International
		/// literals are compared after MaskIntlLiteralToChar. A non-matching first literal ends the
		/// search with -1.
		/// </summary>
		internal int FindLiteralChar(int MaskOffset, char InChar)
		{
			int result;
			TMaskCharType CType;
			char MChar;
			result = -1;
			while (MaskOffset < (this.EditMask?.Length ?? 0))
			{
				MaskOffset = MaskOffset + 1;
				CType = Borland.Vcl.Units.MaskUtils.MaskGetCharType(this.EditMask, MaskOffset);
				if ((CType == TMaskCharType.mcLiteral) || (CType == TMaskCharType.mcIntlLiteral))
				{
					MChar = this.EditMask[MaskOffset - 1];
					if (CType == TMaskCharType.mcIntlLiteral)
					{
						MChar = Borland.Vcl.Units.MaskUtils.MaskIntlLiteralToChar(MChar);
					}
					if (MChar != InChar)
					{
						break;
					}
					result = MaskOffset;
					break;
				}
			}
			return result;
		}

		internal string GetEditText()
		{
			string result;
			result = base.Text;
			return result;
		}

		/// <summary>
		/// Derived from the mask string itself, not from the msMasked flag.
		/// </summary>
		internal bool GetMasked()
		{
			bool result;
			result = !string.IsNullOrEmpty(this.EditMask);
			return result;
		}

		[return: TMaskedText]
		internal string GetText()
		{
			string result;
			if ((!IsMasked))
			{
				result = base.Text;
			} else
			{
				result = RemoveEditFormat(this.EditText);

				// If we're going to keep the format around let's re-format the return result before returning
				if (this.FMaskSave)
				{
					result = AddEditFormat(result, false);
				}
			}
			return result;
		}

		internal int GetMaxLength()
		{
			int result;
			result = base.MaxLength;
			return result;
		}

		/// <summary>
		/// Handles one KeyPress character and returns whether it was inserted. Escape (27) undoes
		/// edits through Reset, Enter (13) validates, and backspace (8) is skipped because KeyDown
		/// handles it. Any other character is checked by InputChar and written over the
		/// one-character caret selection with EM_REPLACESEL. CursorInc then moves to the next input
		/// position.
		/// </summary>
		internal bool CharKeys(ref char CharCode)
		{
			bool result;
			int Start = default(int), Stop = default(int);
			string Str;
			result = false;
			if (CharCode == 27)
			{ // Escape character
				Reset();
			} else if ((EditCanModify() && (!this.ReadOnly)) && (CharCode != 8))
			{ // Backspace char handled in KeyDown
				if (CharCode == 13)
				{ // CR
					ValidateEdit();
				} else
				{
					GetSel(ref Start, ref Stop);

					// If selection exists then do a delete of the selection before processing the
					// character input
					if (Stop - Start > 1)
					{
						DeleteKeys(46); // Delete character code
						Start = GetNextEditChar(Start);
						SetCursor(Start);
					}
					result = InputChar(ref CharCode, Start);
					if (result)
					{
						Str = CharCode.ToString();
						Borland.Vcl.Units.Messages.SendTextMessage(Handle, EM_REPLACESEL, 0, Str);
						GetSel(ref Start, ref Stop);
						CursorInc(Start, 0);
					}
				}
			}
			return result;
		}

		internal void SetEditText([In] string Value)
		{
			// Identical text (null counted as empty) is skipped; after SetTextBuf, CheckCursor
			// restores the one-character caret.
			if ((GetEditText() ?? string.Empty) != (Value ?? string.Empty))
			{
				SetTextBuf(Value);
				CheckCursor();
			}
		}

		internal void SetMaxLength(int Value)
		{
			// While masked, Value is ignored and the limit stays FMaxChars.
			if ((!this.IsMasked))
			{
				base.MaxLength = Value;
			} else
			{
				base.MaxLength = this.FMaxChars;
			}
		}

		/// <summary>
		/// Masked: with FMaskSave, Value already carries literals and PadInputLiterals fills gaps;
		/// otherwise AddEditFormat lays it on the mask. At design time, outside loading and
		/// msDBSetText, text failing Validate raises EDBEditError before EditText is set.
		/// </summary>
		internal void SetText([In] [TMaskedText] string Value)
		{
			string NewValue;
			int ValidPos = default(int);
			if ((!this.IsMasked))
			{
				base.Text = Value;
			} else
			{
				// We may have to decorate the Text prop to simulate masked input
				NewValue = Value;

				// If we're going to keep the format around then pad literal chars to simulate input
				if (this.FMaskSave)
				{
					NewValue = Borland.Vcl.Units.MaskUtils.PadInputLiterals(this.EditMask, NewValue, this.FMaskBlank);
				} else
				{ // ..., otherwise format the incoming value
					NewValue = AddEditFormat(NewValue, true);
				}

				// Validation only applies at design time, outside loading and DB updates
				if (((this.FMaskState & TMaskedState.msDBSetText) == 0) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0) && (!Validate(NewValue, ref ValidPos)))
				{
					throw new EDBEditError(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SMaskErr"));
				}
				this.EditText = NewValue;
			}
		}

		/// <summary>
		/// Delete (46) or backspace (8): selected characters are overwritten with FMaskBlank and
		/// literals kept, so the length is unchanged. Backspace with only a caret first moves to
		/// the previous input position and deletes that; if the caret cannot move, nothing happens.
		/// </summary>
		internal void DeleteKeys(ushort CharCode)
		{
			int Start = default(int), Stop = default(int);
			string Str;
			if ((!this.ReadOnly))
			{
				// We need the sel range but it doesn't change after a delete, so we don't
				// have to reset the cursor again
				GetSel(ref Start, ref Stop);

				// If the selection is 0 and it a 'backspace' then delete the prior char,
				// if not just do a normal delete
				if ((((Stop - Start) <= 1) && (CharCode == 8)))
				{ // VK_BACK
					int OldStart = Start;
					CursorDec(Start);
					GetSel(ref Start, ref Stop);
					if (Start == OldStart)
					{ // no change but cannot delete char
						return;
					}
				}
				if ((Stop - Start) >= 1)
				{ // If there is anything to delete then...
					// Blanks the selection in a copy, then sends only the blanked span, Stop -
					// Start characters from Start, to replace the selection.
					Str = EditText;
					DeleteSelection(ref Str, Start, Stop - Start);

					// Do the delete with out triggering the WMTextChanged to update the cursor pos
					Str = CopyStr(Str, Start + 1, Stop - Start);
					Borland.Vcl.Units.Messages.SendTextMessage(Handle, EM_REPLACESEL, 0, Str);
					// After a single-character replace the caret sits just past it, so moving back
					// one reselects it. Example: replacing [3,4] leaves the caret at 4, and
					// SetCursor(3) follows.
					if ((Stop - Start) != 1)
					{
						Start = GetNextEditChar(Start);
						SetCursor(Start);
					} else
					{
						// Reset the caret to the original delete position...
						GetSel(ref Start, ref Stop);

						// ... minus one
						SetCursor(Start - 1);
					}
				}
			}
		}

		/// <summary>
		/// Home (36) goes to offset 0 and End to FMaxChars; with Shift the selection is extended to
		/// that edge. FCaretPos ends at the chosen edge either way.
		/// </summary>
		internal void HomeEndKeys(ushort CharCode, TShiftState Shift)
		{
			int Stop = default(int), Start = default(int);
			GetSel(ref Start, ref Stop);
			if (CharCode == 36)
			{ // HOME
				if ((Shift & TShiftState.ssShift) != 0)
				{
					// SelStart adjusted w/FCaretPos not SelStart, sync FCaretPos and SelStart as nec.
					if ((Start != FCaretPos) && ((Stop) != Start + 1))
					{
						Stop = Start + 1;
					}
					SetSel(0, Stop);
					CheckCursor(); // cursor position corrected if nec.
				} else
				{
					SetCursor(0);
				}
				FCaretPos = 0;
			} else
			{ // End
				if ((Shift & TShiftState.ssShift) != 0)
				{
					// SelStart adjusted w/FCaretPos not SelStart, sync FCaretPos and SelStart as nec.
					if ((Stop != FCaretPos) && ((Stop) != Start + 1))
					{
						Start = Stop - 1;
					}
					SetSel(Start, FMaxChars);
					CheckCursor(); // cursor position corrected if nec.
				} else
				{
					SetCursor(FMaxChars);
				}
				FCaretPos = FMaxChars;
			}
		}

		/// <summary>
		/// Moves forward by Incr, then to the next input position. If that scan ends on a literal,
		/// it has hit FMaxChars, and the cursor stays at CursorPos. CharKeys passes 0 because
		/// EM_REPLACESEL already moved past the typed character.
		/// </summary>
		internal void CursorInc(int CursorPos, int Incr)
		{
			int OldCursorPos = CursorPos + Incr;
			OldCursorPos = GetNextEditChar(OldCursorPos);
			if (Borland.Vcl.Units.MaskUtils.IsLiteralChar(this.EditMask, OldCursorPos))
			{
				OldCursorPos = CursorPos;
			}
			SetCursor(OldCursorPos);
		}

		internal void CursorDec(int CursorPos)
		{
			int OldCursorPos = CursorPos;
			OldCursorPos--;
			OldCursorPos = GetPriorEditChar(OldCursorPos);
			SetCursor(OldCursorPos);
		}

		/// <summary>
		/// Left (37) and right (39) for a masked edit; Ctrl+arrows are left alone. With Shift, only
		/// FCaretPos is tracked here, clipped to 0..FMaxChars, while KeyDown lets the native
		/// control extend the selection. Without Shift, a wide selection collapses to FCaretPos,
		/// left steps to the prior input position, and right steps past the caret character.
		/// </summary>
		internal void ArrowKeys(ushort CharCode, TShiftState Shift)
		{
			int Stop = default(int), Start = default(int);

			if ((Shift & TShiftState.ssCtrl) == 0)
			{
				GetSel(ref Start, ref Stop);
				if ((Shift & TShiftState.ssShift) != 0)
				{
					if (CharCode == 39)
					{ // right
						FCaretPos++;
						// A one-character selection is the caret itself, so extending right
						// already covers one more position and FCaretPos moves two.
						if ((Stop == Start + 1))
						{
							SetSel(Start, Stop);
							FCaretPos++;
						}
						// clip at max
						if (FCaretPos > FMaxChars)
						{
							FCaretPos = FMaxChars;
						}
					} else
					{
						FCaretPos--;
						// Shrinking a two-character selection collapses it back to the caret
						// character at Start + 1.
						if (((Stop == Start + 2)) && (FCaretPos > Start))
						{
							// Normalize SelStart
							SetSel(Start + 1, Start + 1);
							FCaretPos--;
						}
						// clip at min
						if (FCaretPos < 0)
						{
							FCaretPos = 0;
						}
					}
				} else if ((Stop - Start) > 1)
				{
					if ((Stop == FCaretPos))
					{
						FCaretPos--;
					}
					SetCursor(FCaretPos);
				} else if (CharCode == 37)
				{ // left
					CursorDec(Start);
				} else if ((Stop == Start))
				{
					SetCursor(Start);
				} else
				{
					CursorInc(Start, 1);
				}
			}
		}

		[MessageMethod(WM_LBUTTONDOWN)]
		public virtual void WMLButtonDown(ref TWMMouse Message)
		{
			base.WMLButtonDown(ref Message);
			this.FBtnDownX = Message.XPos;
		}

		[MessageMethod(WM_LBUTTONUP)]
		public virtual void WMLButtonUp(ref TWMMouse Message)
		{
			base.WMLButtonUp(ref Message);
			int Start = default(int), Stop = default(int);
			if (IsMasked)
			{
				GetSel(ref Start, ref Stop);
				// position caret opposite of selection direction
				FCaretPos = Start;
				// A drag to the right leaves the caret at the selection end; otherwise it stays at
				// the start.
				if ((Start != Stop) && (Message.XPos > FBtnDownX))
				{
					FCaretPos = Stop;
				}
				CheckCursor();
			}
		}

		[MessageMethod(WM_SETFOCUS)]
		public virtual void WMSetFocus(ref TWMSetFocus Message)
		{
			base.WMSetFocus(ref Message);
			if (IsMasked)
			{
				CheckCursor();
			}
		}

		[MessageMethod(WM_CUT)]
		public virtual void WMCut(ref TMessage Message)
		{
			if ((!IsMasked))
			{
				object Msg = Message;
				DefaultHandler(ref Msg);
				Message = Msg as TMessage;
			} else
			{
				// Copies, then blanks the selection through DeleteKeys instead of removing
				// characters, so literals and length stay.
				CopyToClipboard();
				DeleteKeys(46);
			}
		}

		[MessageMethod(WM_PASTE)]
		public virtual void WMPaste(ref TMessage Message)
		{
			IntPtr ClipMem;
			int Clip;
			string ClipStr, Str;
			int Start = default(int), Stop = default(int);
			if ((!IsMasked) || this.ReadOnly)
			{
				object Msg = Message;
				DefaultHandler(ref Msg);
				Message = Msg as TMessage;
			} else
			{
				Borland.Vcl.Units.Windows.OpenClipboard(0);
				try
				{
					// Asks for Unicode text on wide-character systems and ANSI text otherwise;
					// PtrToStringAuto reads the locked memory in the same width.
					if (Marshal.SystemDefaultCharSize > 1)
					{
						Clip = Borland.Vcl.Units.Windows.GetClipboardData(CF_UNICODETEXT);
					} else
					{
						Clip = Borland.Vcl.Units.Windows.GetClipboardData(CF_TEXT);
					}
					if (Clip != 0)
					{
						ClipMem = Borland.Vcl.Units.Windows.GlobalLock(Clip);
						try
						{
							ClipStr = Marshal.PtrToStringAuto(ClipMem);
						}
						finally
						{
							Borland.Vcl.Units.Windows.GlobalUnlock(Clip);
						}
					} else
					{
						ClipStr = "";
					}
				}
				finally
				{
					Borland.Vcl.Units.Windows.CloseClipboard();
				}

				// Insert the input string into the str at the correct position
				GetSel(ref Start, ref Stop);
				Str = EditText;
				DeleteSelection(ref Str, Start, Stop - Start);
				EditText = Str;
				Start = InputString(ref Str, ClipStr, Start);
				EditText = Str;
				SetCursor(Start);
			}
		}

		[MessageMethod(CM_EXIT)]
		public virtual void CMExit(ref TWMNoParams Message)
		{
			// Skipped at design time; if ValidateError throws, base.CMExit is not reached.
			if ((this.IsMasked) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0))
			{
				ValidateEdit();
				CheckCursor();
			}
			base.CMExit(ref Message);
		}

		[MessageMethod(CM_TEXTCHANGED)]
		public virtual void CMTextChanged(ref TMessage Message)
		{
			int Stop = default(int);
			int Start = default(int);
			base.CMTextChanged(ref Message);
			// Save off the 'new' value
			FOldValue = EditText;
			if (HandleAllocated())
			{
				GetSel(ref Start, ref Stop);
				// Reposition the cursor on the next editable position of the input mask
				int NewPos;
				// Moves the caret off a literal to the next input position after each text change.
				NewPos = GetNextEditChar(Start);
				if ((NewPos != Start))
				{
					SetCursor(NewPos);
				}
			}
		}

		[MessageMethod(CM_WANTSPECIALKEY)]
		public virtual void CMWantSpecialKey(ref TWMKey Message)
		{
			object Msg = Message;
			DefaultHandler(ref Msg);
			Message = Msg as TWMKey;
			// Escape on a modified masked edit is claimed with Result 1, so the control keeps the
			// key and CharKeys can undo the edit through Reset.
			if ((Message.CharCode == 27) && IsMasked && Modified)
			{
				Message.Result = 1;
			}
		}

		protected internal void ReformatText([In] string NewMask)
		{
			string TextBackup;
			// Must run before FEditMask changes, because RemoveEditFormat strips with the current
			// mask; the value is then laid on the new one. FMaxChars is the text offset of the
			// last mask position.
			TextBackup = RemoveEditFormat(this.EditText);
			this.FEditMask = NewMask;
			this.FMaxChars = Borland.Vcl.Units.MaskUtils.MaskOffsetToOffset(this.EditMask, (NewMask?.Length ?? 0));
			this.FMaskSave = Borland.Vcl.Units.MaskUtils.MaskGetMaskSave(NewMask);
			this.FMaskBlank = Borland.Vcl.Units.MaskUtils.MaskGetMaskBlank(NewMask);
			TextBackup = AddEditFormat(TextBackup, true);
			this.EditText = TextBackup;
		}

		protected internal  void GetSel(ref int SelStart, ref int SelStop)
		{
			SendGetSel(ref SelStart, ref SelStop);
		}

		protected internal  void SetSel(int SelStart, int SelStop)
		{
			Borland.Vcl.Units.Windows.SendMessage(Handle, EM_SETSEL, SelStart, SelStop);
		}

		/// <summary>
		/// Masked: the character at Pos is selected by placing the caret after it and sending a
		/// simulated Shift+arrow (left, or right under right-to-left alignment) that extends back
		/// over it. The real keyboard state is saved and restored around this. At FMaxChars there
		/// is no character, so a plain caret is set and no keystroke is sent. Unmasked: a plain
		/// caret clamped to the text length.
		/// </summary>
		protected internal  void SetCursor(int Pos)
		{
			int I, WParam, SelPos;
			byte[] KeyState = new byte[256];
			byte[] NewState = new byte[256];
			SelPos = Pos;
			if (IsMasked)
			{
				// If selpos < 0 then set to 0
				if (SelPos < 0)
				{
					SelPos = 0;
				}
				WParam = SelPos + 1;
				// If selpos >= max chars then set to max chars
				if (SelPos >= this.FMaxChars)
				{
					SelPos = this.FMaxChars;
					WParam = SelPos;
				}
				SetSel(WParam, WParam);
				if (SelPos != WParam)
				{
					Borland.Vcl.Units.Windows.GetKeyboardState(KeyState);
					for (I = 0; I < 256; I++)
					{
						NewState[I] = 0;
					}
					// Only Shift and the chosen arrow are marked as down in the faked state, so
					// the edit treats the message as Shift+arrow.
					NewState[VK_SHIFT] = 129;
					NewState[ArrowKeyTable.ArrowKey[UseRightToLeftAlignment() ? 1 : 0]] = 129;
					Borland.Vcl.Units.Windows.SetKeyboardState(NewState);
					FSettingCursor = true;
					try
					{
						Borland.Vcl.Units.Windows.SendMessage(Handle, WM_KEYDOWN, ArrowKeyTable.ArrowKey[UseRightToLeftAlignment() ? 1 : 0], 1);
						Borland.Vcl.Units.Windows.SendMessage(Handle, WM_KEYUP, ArrowKeyTable.ArrowKey[UseRightToLeftAlignment() ? 1 : 0], 1);
					}
					finally
					{
						FSettingCursor = false;
					}
					Borland.Vcl.Units.Windows.SetKeyboardState(KeyState);
				}
				// Reset position for simulated mask input processing
				FCaretPos = SelPos;
			} else
			{
				// If selpos < 0 then set to 0
				if (SelPos < 0)
				{
					SelPos = 0;
				}
				// If selpos = text max len set to text max len
				if (SelPos >= (this.EditText?.Length ?? 0))
				{
					SelPos = (this.EditText?.Length ?? 0);
				}

				// Reset to normal input position
				SetSel(SelPos, SelPos);
			}
		}

		/// <summary>
		/// Inherited handling runs except for SetCursor's own keystrokes. Masked without Alt: plain
		/// left/right go to ArrowKeys and are swallowed, but with Shift or Ctrl they still reach
		/// the native control. Up/down are swallowed, and Home/End use HomeEndKeys. Delete without
		/// Shift and backspace use DeleteKeys. Zeroing Key keeps the native edit from acting; other
		/// keys only restore the caret.
		/// </summary>
		protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
		{
			if ((!this.FSettingCursor))
			{
				base.KeyDown(ref Key, Shift);
			}
			if (IsMasked && (Key != 0) && ((Shift & TShiftState.ssAlt) == 0))
			{
				if (((Key == 37) || (Key == 39)))
				{ // left, right
					ArrowKeys(Key, Shift);
					if ((((Shift & TShiftState.ssShift) == 0)) && ((Shift & TShiftState.ssCtrl) == 0))
					{
						Key = 0;
					}
				} else if ((Key == 38) || (Key == 40))
				{ // up, down
					Key = 0;
					return;
				} else if ((Key == 36) || (Key == 35))
				{ // home, end
					HomeEndKeys(Key, Shift);
					Key = 0;
				} else if (((Key == 46) && (Shift & TShiftState.ssShift) == 0) || (Key == 8))
				{  // VK_DELETE or VK_BACK
					if (EditCanModify())
					{
						DeleteKeys(Key);
					}
					// Zeroed even when EditCanModify refuses, so nothing is deleted then;
					// Shift+Delete is not handled here.
					Key = 0;
				} else
				{
					CheckCursor();
				}
			}
		}

		protected internal override void KeyUp(ref ushort Key, TShiftState Shift)
		{
			// If we have simulated a keypress within SetCursor then don't pass it on.
			if (!FSettingCursor)
			{
				base.KeyUp(ref Key, Shift);
			}
			if (IsMasked && (Key != 0))
			{
				if (((Key == 37) || (Key == 39)))
				{
					// Ctrl+arrow moves by native rules, so the caret selection is restored after
					// release.
					if ((Shift & TShiftState.ssCtrl) != 0)
					{
						CheckCursor();
					}
				}
			}
		}

		protected internal override void KeyPress(ref char Key)
		{
			base.KeyPress(ref Key);
			if (IsMasked && (Key != 0))
			{
				// We don't need the current copy or paste keypress we've a special clipboard handler
				switch (Key)
				{
					// Codes 22, 24 and 3 (Ctrl+V, Ctrl+X, Ctrl+C) go on to the native control,
					// whose clipboard messages reach WMPaste and WMCut; every other character goes
					// to CharKeys and is zeroed.
					case (char)22:
					case (char)24:
					case (char)3:
						break;
					default:
						{
							CharKeys(ref Key);
							Key = '\0';
							break;
						}
				}
			}
		}

		/// <summary>
		/// Hook for descendants to block edits; this class allows all of them.
		/// </summary>
		protected internal virtual bool EditCanModify()
		{
			bool result;
			result = true;
			return result;
		}

		protected internal virtual void Reset()
		{
			if (Modified)
			{
				EditText = this.FOldValue;
				Modified = false;
			}
		}

		protected internal int GetFirstEditChar()
		{
			int result;
			result = 0;
			// With a mask the text need not start at a zero offset, depends on format
			if (IsMasked)
			{
				result = GetNextEditChar(0);
			}
			return result;
		}

		protected internal int GetLastEditChar()
		{
			int result;
			int Len;
			Len = GetMaxChars();
			// With a mask the text need not end at the last offset, depends on format
			result = Len;
			if (IsMasked)
			{
				// Searches back from FMaxChars - 1; unmasked, the result is the text length.
				result = GetPriorEditChar(Len - 1);
			}
			return result;
		}

		protected internal int GetNextEditChar(int Offset)
		{
			int result;
			int I;
			I = Offset;
			// Stops at FMaxChars; an Offset already on an input position is returned as is.
			while ((I < this.FMaxChars) && Borland.Vcl.Units.MaskUtils.IsLiteralChar(this.EditMask, I))
			{
				I = I + 1;
			}
			result = I;
			return result;
		}

		protected internal int GetPriorEditChar(int Offset)
		{
			int result;
			int I;
			I = Offset;
			while ((I >= 0) && Borland.Vcl.Units.MaskUtils.IsLiteralChar(this.EditMask, I))
			{
				I = I - 1;
			}
			result = I;
			// Having run off the start, the search turns forward through GetNextEditChar.
			if (result < 0)
			{
				result = GetNextEditChar(result);
			}
			return result;
		}

		protected internal int GetMaxChars()
		{
			int result;
			if (IsMasked)
			{
				result = this.FMaxChars;
			} else
			{
				result = base.GetTextLen();
			}
			return result;
		}

		/// <summary>
		/// Each required mask position must hold a character: the blank always fails, and a space
		/// fails unless the mask character is 'C'. Literal and optional positions are skipped, and
		/// Pos gets the 0-based offset of the first failure. Example: with mask "0000", "12 4"
		/// fails at the space and Pos becomes 2. An empty Value passes.
		/// </summary>
		protected internal virtual bool Validate([In] string Value, ref int Pos)
		{
			bool result;
			int I;
			TMaskCharType CType;
			int MaskPos, EditMaskLength;
			result = true;
			I = 1;
			MaskPos = 1;
			EditMaskLength = this.EditMask?.Length ?? 0;
			if (EditMaskLength >= MaskPos)
			{
				EditMaskLength = EditMaskLength + 1;
				do 
				{
					CType = Borland.Vcl.Units.MaskUtils.MaskGetCharType(this.EditMask, MaskPos);
					if ((CType == TMaskCharType.mcLiteral) || (CType == TMaskCharType.mcIntlLiteral) || (CType == TMaskCharType.mcMaskOpt))
					{
						I = I + 1;
					} else if ((CType == TMaskCharType.mcMask) && !string.IsNullOrEmpty(Value))
					{
						if ((Value[I - 1] == this.FMaskBlank) || ((Value[I - 1] == ' ') && (EditMask[MaskPos - 1] != 'C')))
						{
							result = false;
							Pos = I - 1;
							break;
						}
						I = I + 1;
					}
					MaskPos = MaskPos + 1;
				} while (MaskPos != EditMaskLength);
			}
			return result;
		}

		protected internal virtual void ValidateError()
		{
			Borland.Vcl.Units.Windows.MessageBeep(0);
			// Raises EDBEditError whose message includes the mask; ValidateEdit places the cursor
			// on the failing position first.
			throw new EDBEditError(Borland.Vcl.Units.SysUtils.Format(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SMaskEditErr"), new object[] { this.EditMask }));
		}

		// Puts the mask in place, reformatting the text; a masked edit holds at most FMaxChars characters.
		internal void SetEditMask([In] string Value)
		{
			int SelStart = 0, SelStop = 0;
			if ((Value ?? string.Empty) != (EditMask ?? string.Empty))
			{
				if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) && !string.IsNullOrEmpty(Value) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0))
				{
					// At design time a newly set mask starts from empty text instead of
					// reformatting the old value.
					EditText = string.Empty;
				}
				if (HandleAllocated())
				{
					// Taken before the reformat so the cursor can return to SelStart afterward.
					GetSel(ref SelStart, ref SelStop);
				}
				ReformatText(Value);
				FMaskState = FMaskState & ~TMaskedState.msMasked;
				if (!string.IsNullOrEmpty(EditMask))
				{
					FMaskState = FMaskState | TMaskedState.msMasked;
				}
				// MaxLength 0 leaves the native edit unlimited; only a masked edit with FMaxChars
				// above 0 gets a limit.
				base.MaxLength = 0;
				if (IsMasked && (FMaxChars > 0))
				{
					base.MaxLength = FMaxChars;
				}
				if (HandleAllocated() && (Borland.Vcl.Units.Windows.GetFocus() == Handle) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0))
				{
					SetCursor(SelStart);
				}
			}
		}

		// Checks a modified masked text; when it does not fit, the cursor goes to the first wrong character and ValidateError raises.
		public virtual void ValidateEdit()
		{
			int Pos = 0;
			string Str = EditText;
			if (IsMasked && Modified)
			{
				if (!Validate(Str, ref Pos))
				{
					if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
					{
						// Outside design time msReEnter is flagged and focus returned before the
						// error is raised.
						FMaskState = FMaskState | TMaskedState.msReEnter;
						SetFocus();
					}
					SetCursor(Pos);
					ValidateError();
				}
			}
		}

		protected internal  void CheckCursor()
		{
			int Stop = default(int), Start = default(int);
			if (HandleAllocated() && (IsMasked))
			{
				GetSel(ref Start, ref Stop);
				// Only a collapsed selection is turned back into the one-character caret; a real
				// selection is left alone.
				if ((Start == Stop))
				{
					SetCursor(Start);
				}
			}
		}

		[TEditMask]
		protected internal  string EditMask
		{
			[return: TEditMask]
			get
			{
				return FEditMask;
			}

			[param: In]
			[param: TEditMask]
			set
			{
				SetEditMask(value);
			}

		}

		protected internal TMaskedState MaskState
		{
			get
			{
				return FMaskState;
			}

			set
			{
				FMaskState = value;
			}

		}

		protected internal int MaxLength
		{
			get
			{
				return GetMaxLength();
			}

			set
			{
				SetMaxLength(value);
			}

		}

		public TCustomMaskEdit(Component AOwner) : base(AOwner)
		{
			FMaskState = default(TMaskedState);
			// The blank stays at DefaultBlank until ReformatText takes one from a mask.
			FMaskBlank = Borland.Vcl.Units.MaskUtils.DefaultBlank;
		}

		public override void Clear()
		{
			// Goes through Text, so a masked edit is refilled with the mask layout, not emptied.
			Text = "";
		}

		public int GetTextLen()
		{
			int result;
			// Measures Text, so a masked edit reports the stripped value's length; GetMaxChars
			// uses the inherited count instead.
			result = (Text?.Length ?? 0);
			return result;
		}

		[Browsable(false)]
		public bool IsMasked
		{
			get
			{
				bool result;
				result = GetMasked();
				return result;
			}

		}

		[Browsable(false)]
		public string EditText
		{
			get
			{
				return GetEditText();
			}

			[param: In]
			set
			{
				SetEditText(value);
			}

		}

		[Browsable(false)]
		[TMaskedText]
		public string Text
		{
			[return: TMaskedText]
			get
			{
				return GetText();
			}

			[param: In]
			[param: TMaskedText]
			set
			{
				SetText(value);
			}

		}

		static TCustomMaskEdit()
		{
			// Runs the Borland.Vcl.Units.Mask class constructor before this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Mask).TypeHandle);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MaskEditClassFactory : TCustomEdit.CustomEditFactory
		{
			public static MaskEditClassFactory Instance;

			/// <summary>
			/// Creates TCustomMaskEdit instances, chained to the TCustomEdit factory through
			/// FClassParent.
			/// </summary>
			public MaskEditClassFactory()
			{
				FInstanceTypeHandle = typeof(TCustomMaskEdit).TypeHandle;
				FClassParent = TCustomEdit.CustomEditFactory.Instance2;
			}

			static MaskEditClassFactory()
			{
				// The single Instance is built here, and TCustomMaskEdit's own class constructor
				// is run as well.
				Instance = new TCustomMaskEdit.MaskEditClassFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomMaskEdit).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				return new TCustomMaskEdit(AOwner);
			}
		}
	}

	// The arrow key that moves the cursor forward, by UseRightToLeftAlignment.
	internal static class ArrowKeyTable
	{
		internal static readonly ushort[] ArrowKey = { 0x25, 0x27 }; // VK_LEFT, VK_RIGHT
	}
}
