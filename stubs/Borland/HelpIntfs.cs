// Replaces the Delphi for .NET runtime unit HelpIntfs (Borland.VclRtl.dll): outside code that the first
// commit uses and does not hold. Only the members that TApplication calls. The help manager hands help
// requests to help viewers; the program registers none (Delphi's WinHelpViewer and HtmlHelpViewer units
// are not in it), so every request ends in the error Delphi's manager raises when no viewer answers.
using System;

namespace Borland.Vcl
{
	public class EHelpSystemException : Exception
	{
		public EHelpSystemException(string Msg) : base(Msg) { }
	}

	public interface IHelpSystem
	{
		void ShowHelp(string HelpKeyword, string HelpFileName);
		void ShowContextHelp(int ContextID, string HelpFileName);
		void ShowTopicHelp(string Topic, string HelpFileName);
		bool Hook(int Handle, string HelpFile, ushort Command, int Data);
	}
}

namespace Borland.Vcl.Units
{
	public static class HelpIntfs
	{
		private class THelpManager : IHelpSystem
		{
			public void ShowHelp(string HelpKeyword, string HelpFileName)
			{
				throw new EHelpSystemException("No help found for \"" + HelpKeyword + "\"");
			}

			public void ShowContextHelp(int ContextID, string HelpFileName)
			{
				throw new EHelpSystemException("No context-sensitive help installed");
			}

			public void ShowTopicHelp(string Topic, string HelpFileName)
			{
				throw new EHelpSystemException("No topic-based help system installed");
			}

			// A WinHelp command: HELP_CONTEXT (1) and HELP_CONTEXTPOPUP (8) ask for context help,
			// HELP_CONTENTS (3) and HELP_FINDER (11) for the table of contents; no viewer takes the others.
			public bool Hook(int Handle, string HelpFile, ushort Command, int Data)
			{
				switch (Command)
				{
					case 1:
					case 8:
						ShowContextHelp(Data, HelpFile);
						break;
					case 3:
					case 11:
						throw new EHelpSystemException("No Table of Contents found");
				}
				return false;
			}
		}

		private static THelpManager HelpManager;

		public static bool GetHelpSystem(out IHelpSystem System)
		{
			if (HelpManager == null) HelpManager = new THelpManager();
			System = HelpManager;
			return true;
		}
	}
}
