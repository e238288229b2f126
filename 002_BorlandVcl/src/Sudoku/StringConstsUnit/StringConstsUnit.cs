/*
 * Holds the program's user-visible text as public static strings, grouped by where it appears, for
 * the forms and messages to read at run time. Several are format patterns whose %d and %s
 * place-holders are filled in their written order, so changing a pattern's place-holders means
 * changing the arguments of every call that uses it. The ampersands in srPlay and srPause mark the
 * accelerator letter of a caption.
 */
using System;
using Borland.Delphi;

namespace StringConstsUnit.Units
{
    // The game's resource strings: one static field each. The runtime's resource-string loaders find
    // "StringConstsUnit:srX" as the field srX, so every call form reads the same text.
    [TUnitName("StringConstsUnit")]
    public static class StringConstsUnit
    {
        // Status bar, captions and questions
        public static string srSudoku = "Windows Sudoku";
        public static string srVersion = "Version";
        public static string srPieces = "Pieces";
        public static string srTime = "Time";
        public static string srBestTime = "Best Time";
        public static string srNA = "N/A";
        public static string srStatusDesigning = "Designing";
        public static string srStatusPlaying = "Playing";
        public static string srStatusPaused = "Paused";
        public static string srStatusGameComplete = "Game Complete";
        public static string srGenerating = "Generating...";
        public static string srPrinting = "Printing...";
        public static string srPlay = "&Play";
        public static string srPause = "&Pause";
        public static string srQueryNewGrid = "This will end the current game. Do you want to continue?";
        public static string srQueryResetGrid = "This will reset the grid to its starting position. Do you want to continue?";
        public static string srQueryTerminateMultiplay = "This will end the multiplayer game. Do you want to continue?";
        /// <summary>
        /// The 5 here is part of the sentence, not a value any code reads from it.
        /// </summary>
        public static string srHintWarning = "A game solved with 5 or more hints cannot be published. Do you want a hint?";
        public static string srEndCurrentGame = "Printing new puzzles will end the current game. Do you want to continue?";

        // Loading, saving and checking grids
        public static string srSavedGameLoadedok = "The saved game has been loaded.";
        /// <summary>
        /// Two place-holders: the seconds as an integer, then the player's name.
        /// </summary>
        public static string srChallengeGameOk = "Challenge loaded. The best time is %d seconds, by %s.";
        public static string srGridDesignLoadOk = "The grid design has been loaded.";
        public static string srFileFormat1 = "Sudoku grid design (*.wsg)";
        public static string srFileFormat2 = "Sudoku game (*.wsg)";
        public static string srFileFormat3 = "Sudoku game with candidates (*.wsg)";
        public static string srInvalidNValueError = "Invalid number in the grid";
        public static string srInvalidDifficulty = "Invalid difficulty";
        public static string srInvalidGridError = "This grid is not valid: it does not have exactly one solution.";
        public static string srInvalidGridString2 = "The grid is not valid";
        public static string srInvalidScratchString = "The candidates are not valid";
        /// <summary>
        /// %s receives a difficulty's name, such as GetDifficultyText returns.
        /// </summary>
        public static string srValidatedOk = "The grid is valid. Difficulty: %s";
        public static string srCategorisedAs = "This puzzle is categorised as %s";
        public static string srErrorLoadingGrid = "Error loading the grid";
        public static string srDailySudokuError = "Could not download the Daily Sudoku";

        // Game complete, difficulties and printing
        public static string srCongratulations1 = "Congratulations! You completed the puzzle in %d seconds.";
        /// <summary>
        /// Same text as srCongratulations1. Patterns 3 and 4 take three arguments: this time, the
        /// best time, then the best player's name.
        /// </summary>
        public static string srCongratulations2 = "Congratulations! You completed the puzzle in %d seconds.";
        public static string srCongratulations3 = "Congratulations! You completed the puzzle in %d seconds, a new best time (the best was %d seconds, by %s).";
        public static string srCongratulations4 = "Congratulations! You completed the puzzle in %d seconds. The best time is %d seconds, by %s.";
        /// <summary>
        /// The score is a %s, so it arrives already formatted as text; the time comes last.
        /// </summary>
        public static string srGameComplete1 = "%s won with a score of %s, in %d seconds.";
        /// <summary>
        /// Arguments in order: the player count, the score text, the players' names (the embedded
        /// \r\n put them on a line of their own), then the seconds.
        /// </summary>
        public static string srGameComplete2 = "%d players drew with a score of %s:\r\n%s\r\nin %d seconds.";
        /// <summary>
        /// For printed pages: the title, then the page number and the page count.
        /// </summary>
        public static string srTitleText = "Windows Sudoku - %s - Page %d of %d";
        public static string srTitleText2 = "Windows Sudoku - %s";
        public static string srPuzzleNum = "Puzzle %d";
        /// <summary>
        /// These five names are what GetDifficultyText returns for the five difficulties; srUnknown
        /// covers any other value.
        /// </summary>
        public static string srVeryEasy = "Very Easy";
        public static string srEasy = "Easy";
        public static string srMedium = "Medium";
        public static string srHard = "Hard";
        public static string srVeryHard = "Very Hard";
        public static string srUnknown = "Unknown";

        // Publishing and multiplayer
        public static string srFirstPublishSuccessful = "Your time has been published. You are the first player to solve this puzzle.";
        /// <summary>
        /// Two integers: the times played, then the times solved.
        /// </summary>
        public static string srPublishSuccessful = "Your time has been published. This puzzle has been played %d times and solved %d times.";
        public static string srPublishError = "Could not publish your time";
        public static string srGame = "Game";
        public static string srBestPlayer = "Best Player";
        public static string srTimesPlayed = "Times Played";
        public static string srCantDownloadPublished = "Could not download the published games";
        /// <summary>
        /// The limit itself is TUdpThread.MaxPlayers, 7 players including the host. The message
        /// states no number, so changing the limit needs no change here.
        /// </summary>
        public static string srMultiPlayerLimit = "This game is full: no more players can join it.";
        public static string srHostCancelled = "The host has cancelled the game.";
        public static string srGameTimeout = "The game did not start in time.";
        /// <summary>
        /// %s is the other player's name.
        /// </summary>
        public static string srOtherPlayerCompleted = "%s has completed the puzzle. Do you want to keep playing?";
    }
}
