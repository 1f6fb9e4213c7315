/*
 * Tests the point-table sample. Most tests open the control and work on the first sheet of its
 * grid. Call reaches the control's non-public methods, such as CreatePointTable, UpdateRank and
 * WinLossStatusOfLast5Match, and feeds them Match lists made by Game. Run calls the grid's
 * protected key handlers. Shown runs an action while a 50 ms timer closes any message box and
 * captures its text. Edits of W, L and D are expected to be refused with the Refused text once
 * they take W+L+D past the match count M. Other tests compare the sheet, its sparklines and
 * painted pixels with the JSON match and team files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using GrapeCity.PointTable;
using GrapeCity.PointTable.SparkLines;
using Newtonsoft.Json.Linq;
using Spread.Common.DataStore.Models;
using Xunit;

namespace Spread.Tests
{
    public class PointTableTests
    {
        /// <summary>
        /// The method is looked up by name among non-public instance methods, and the arguments are
        /// passed as given.
        /// </summary>
        private static object Call(object sample, string method, params object[] args)
            => typeof(GCPointTableControl).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sample, args);

        /// <summary>
        /// All games fall in one month, so a higher day is a newer game. A null winner is a draw.
        /// </summary>
        private static Match Game(int id, int team1, int team2, int? winner, int day)
            => new Match { MatchId = id, Team1Id = team1, Team2Id = team2, WinnerTeamId = winner, MatchDate = new DateTime(2024, 1, day) };

        private const string Refused = "Total match (M) must be greater or equal to Won(W)+L(Loss)+D(Draw).";

        /// <summary>Runs what starts or changes an edit; the message box it shows, if any, is closed and its text given back.</summary>
        private static string Shown(System.Action act)
        {
            // This stays null when no message box appears while the action runs.
            string shown = null;
            var closer = new Timer { Interval = 50 };
            // The modal message box runs its own message loop, so the timer still ticks while the
            // box is open and can close it.
            closer.Tick += (s, e) =>
            {
                // The box is found by its form type name and read through a private field, as the
                // running Windows Forms implementation names them.
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                shown = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                box.Close();
            };
            closer.Start();
            act();
            // The timer is disposed once the action returns, so it cannot close a box shown later.
            closer.Dispose();
            return shown;
        }

        private static void Run(FpSpread spread, string handler, EventArgs e)
            => typeof(FpSpread).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(spread, new object[] { e });

        [Fact]
        public void ShowsTheSeasonsTableWithItsSparklinesDrawnByTheirRenderers()
        {
            var sample = Helpers.Open<GCPointTableControl>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            var sheet = spread.Sheets[0];
            // The season label spans the previous year and the current year, such as "(Y-1)-Y" in
            // year Y.
            Assert.Equal($"{DateTime.Now.Year - 1}-{DateTime.Now.Year}", sheet.Cells[1, 4].Text);
            // Rows 3 to 8 hold the six teams, numbered 1 to 6 in column B.
            Assert.Equal(Enumerable.Range(1, 6).Select(i => i.ToString()), Enumerable.Range(3, 6).Select(r => sheet.Cells[r, 1].Text));
            Assert.All(Enumerable.Range(3, 6), r => Assert.Equal("10", sheet.Cells[r, 5].Text));
            // Points in column M are twice the wins in column G plus the draws in column I. Row 4
            // in A1 terms is row index 3.
            Assert.Equal("(G4*2)+(I4*1)", sheet.Cells[3, 12].Formula);
            var bullets = sheet.SparklineContainer.OfType<BulletChartSparklineGroup>().ToList();
            Assert.Equal(new[] { 6, 6 }, bullets.Select(g => g.Count));
            Assert.Equal(12, sheet.SparklineContainer.OfType<ExcelSparklineGroup>().Count());

            // The grid is undocked so that the set size holds while it paints into the bitmap.
            spread.Dock = DockStyle.None;
            spread.Size = new Size(1400, 500);
            using (var bitmap = new Bitmap(1400, 500))
            {
                using (var g = Graphics.FromImage(bitmap))
                    typeof(Control).GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(spread, new object[] { new PaintEventArgs(g, new Rectangle(0, 0, 1400, 500)) });
                var won = Color.FromArgb(19, 122, 24).ToArgb();
                // The sample area starts at x = 485, y = 100 and covers 30 by 20 pixels.
                var bullet = new Rectangle(35 * 8 + 200 + 5, 50 + 20 + 25 + 5, 30, 20);   // the first team's W%L%D% cell: its won bar
                // One pixel of the won colour anywhere in those 600 pixels is enough to pass.
                Assert.Contains(won, from x in Enumerable.Range(bullet.Left, bullet.Width) from y in Enumerable.Range(bullet.Top, bullet.Height) select bitmap.GetPixel(x, y).ToArgb());
            }
        }

        [Fact]
        public void DrawsAreComputedAndAWinCountOverTheMatchesShowsTheMessageAndThrowsNothing()
        {
            var sample = Helpers.Open<GCPointTableControl>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            var sheet = spread.Sheets[0];
            // D is checked as M − W − L for the first team's row, compared as a boxed double.
            Assert.Equal(Convert.ToDouble(sheet.Cells[3, 5].Value) - Convert.ToDouble(sheet.Cells[3, 6].Value) - Convert.ToDouble(sheet.Cells[3, 7].Value), sheet.Cells[3, 8].Value);
            sheet.SetActiveCell(3, 6);
            string shown = Shown(() =>
            {
                // Starting an edit with a null argument opens the grid's TextBox editor on the
                // active W cell.
                typeof(FpSpread).GetMethod("BeginEdit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(spread, new object[] { null });
                spread.Controls.OfType<TextBox>().Single().Text = "11";   // W over M = 10: the edit is called off
            });
            Assert.Equal("Total match (M) must be greater or equal to Won(W)+L(Loss)+D(Draw).", shown);
            // The refusal closes the editor, so no TextBox is left on the grid.
            Assert.Empty(spread.Controls.OfType<TextBox>());
            typeof(FpSpread).GetMethod("BeginEdit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(spread, new object[] { null });
            spread.Controls.OfType<TextBox>().Single().Text = "";   // W emptied (F2, Backspace): nothing to compare
            // An empty W keeps the editor open and shows no box.
            Assert.Single(spread.Controls.OfType<TextBox>());
        }

        [Fact]
        public void TheLockedMatchColumnRefusesTypingWhereTheWinColumnTakesIt()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<GCPointTableControl>(), "fpSpread");
            void Key(int row, int column)
            {
                spread.Sheets[0].SetActiveCell(row, column);
                // On a cell that can be edited, a typed key opens the editor with that character
                // as its text.
                Run(spread, "OnKeyPress", new KeyPressEventArgs('0'));
            }
            Key(3, 5);   // M: locked by the sample, on a sheet that is protected unless the code says otherwise
            Assert.Empty(spread.Controls.OfType<TextBox>());
            var matches = spread.Sheets[0].Cells[3, 5].Value;
            // Delete on the locked M cell leaves its value unchanged.
            Run(spread, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Assert.Equal(matches, spread.Sheets[0].Cells[3, 5].Value);
            Key(3, 6);   // W: never locked
            Assert.Equal("0", spread.Controls.OfType<TextBox>().Single().Text);
        }

        [Fact]
        public void PointsCountWinsAndLossesAndTheRankOrdersByTwiceTheWinsPlusTheMargin()
        {
            var sample = Helpers.Open<GCPointTableControl>();
            // Team 1 beats team 2 and draws with team 3. Team 3 then beats team 1, team 3 beats
            // team 2, and team 2 beats team 3.
            var games = new List<Match> { Game(1, 1, 2, 1, 1), Game(2, 1, 3, null, 2), Game(3, 3, 1, 3, 3), Game(4, 2, 3, 3, 4), Game(5, 3, 2, 2, 5) };
            var table = (List<MatchPointTable>)Call(sample, "CreatePointTable", games);
            var one = table.Single(t => t.TeamId == 1);
            Assert.Equal((3, 1, 1), (one.TotalMatch, one.TotalWin, one.TotalLoss));   // a draw is neither a win nor a loss
            var idle = table.Single(t => t.TeamId == 4);
            // Team 4 played no game yet still has a row, so the table lists every team, not only
            // those in the games.
            Assert.Equal(0, idle.TotalMatch);

            // Last season: team 3 first (2 wins), team 2 second, the three idle teams next, team 1 last (2 losses).
            var previous = (List<MatchPointTable>)Call(sample, "CreatePointTable", new List<Match> { Game(6, 2, 1, 2, 1), Game(7, 3, 1, 3, 2), Game(8, 3, 2, 3, 3) });
            // UpdateRank reorders the given list in place, as the following assertions read the
            // same list.
            Call(sample, "UpdateRank", table, previous);
            // Team 3: 2 wins, 1 loss: 4 + 1 = 5; team 1: 1 win, 1 loss: 2; team 2: 1 win, 2 losses: 1; teams 4 to 6 played none.
            Assert.Equal(new[] { 3, 1, 2 }, table.Take(3).Select(t => t.TeamId));
            Assert.Equal(new[] { "1", "2", "3", "-", "-", "-" }, table.Select(t => t.CurrentRank));
            // Team 3 was first last season, team 1 sixth and team 2 second.
            Assert.Equal(new[] { "1", "6", "2", "-", "-", "-" }, table.Select(t => t.PreviousRank));   // an idle team's old place shows as "-"
        }

        [Fact]
        public void EachRowsLastFiveAreItsOwnTeamsResultsInTheMatchFile()
        {
            var sample = Helpers.Open<GCPointTableControl>();
            var sheet = Helpers.Sheet(sample);
            JArray Data(string file) => JArray.Parse(File.ReadAllText(Path.Combine("Data", file)));
            var teams = Data("Team.json").ToDictionary(t => (string)t["Name"], t => (int)t["TeamId"]);
            // The data layer gives the season's matches new dates when it reads them: the newest first by those dates.
            var dates = Helpers.Field<List<Match>>(sample, "matchListCurrent").ToDictionary(m => m.MatchId, m => m.MatchDate);
            // Ties on date are broken by the higher MatchId, which counts as newer.
            var games = Data("MatchCurrentYear.json").OrderByDescending(m => dates[(int)m["MatchId"]]).ThenByDescending(m => (int)m["MatchId"]).ToList();
            for (int row = 3; row < 9; row++)
            {
                // Column E of each row holds the team's name, looked up in Team.json to get its
                // ID.
                int team = teams[sheet.Cells[row, 4].Text];
                var results = games.Where(m => (int)m["Team1Id"] == team || (int)m["Team2Id"] == team).Take(5)
                    .Select(m => (int?)m["WinnerTeamId"] == null ? 0 : (int)m["WinnerTeamId"] == team ? 1 : -1).Concat(new int[5]).Take(5);
                // Each team's last-five sparkline sits in column N of its own row.
                var group = sheet.SparklineContainer.OfType<ExcelSparklineGroup>().Single(g => g.Any(s => s.Row == row && s.Column == 13));
                Assert.Equal(results, Helpers.Field<int[]>(group.Renderer, "data"));
            }
        }

        [Fact]
        public void TheLastFiveResultsRunNewestFirstAndPadWithDraws()
        {
            var sample = Helpers.Open<GCPointTableControl>();
            var games = new List<Match> { Game(1, 1, 2, 1, 1), Game(2, 1, 3, null, 2), Game(3, 3, 1, 3, 3) };
            // Setting the field directly means WinLossStatusOfLast5Match reads these three games
            // and not the loaded season.
            typeof(GCPointTableControl).GetField("matchListCurrent", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sample, games);
            // Team 1 lost on day 3 (−1), drew on day 2 (0) and won on day 1 (1), padded with two
            // zeros.
            Assert.Equal(new[] { -1, 0, 1, 0, 0 }, (int[])Call(sample, "WinLossStatusOfLast5Match", 1));
        }

        [Fact]
        public void RaisingWOrLWithinTheMatchesIsAcceptedAndDCountsOnlyWhileItIsEdited()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<GCPointTableControl>(), "fpSpread");
            var sheet = spread.Sheets[0];
            // A row with draws has W+L below M, so raising W or L by one still fits.
            int row = Enumerable.Range(3, 6).First(r => Convert.ToInt32(sheet.Cells[r, 8].Value) > 0);   // a team with draws: W+L < M
            int Get(int column) => Convert.ToInt32(sheet.Cells[row, column].Value);
            // F2 opens the editor and the text change triggers the check. Cancelling then drops
            // the value, so each Edit starts from the same cell values.
            string Edit(int column, int value) => Shown(() =>
            {
                sheet.SetActiveCell(row, column);
                Run(spread, "OnKeyDown", new KeyEventArgs(Keys.F2));
                spread.Controls.OfType<TextBox>().Single().Text = value.ToString();
                spread.CancelCellEditing();
            });
            Assert.Null(Edit(6, Get(6) + 1));
            Assert.Null(Edit(7, Get(7) + 1));
            // D equals M − W − L, so D+1 takes W+L+D to M+1.
            Assert.Equal(Refused, Edit(8, Get(8) + 1));
            // W becomes M − L + 1, so W+L = M+1.
            Assert.Equal(Refused, Edit(6, Get(5) - Get(7) + 1));   // W+L past M
        }

        [Fact]
        public void ATypedKeyThatStartsAnEditIsCheckedOnceAndF2IsNot()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<GCPointTableControl>(), "fpSpread");
            var sheet = spread.Sheets[0];
            // With L at least 2 and M of 10, a W of 9 makes W+L at least 11.
            int row = Enumerable.Range(3, 6).First(r => Convert.ToInt32(sheet.Cells[r, 7].Value) >= 2);   // L >= 2 with M 10: a W of 9 is too many
            int changes = 0;
            spread.EditChange += (s, e) => changes++;
            sheet.SetActiveCell(row, 6);
            // F2 opens the editor without changing its text. No EditChange is raised, so nothing
            // is checked.
            Assert.Null(Shown(() => Run(spread, "OnKeyDown", new KeyEventArgs(Keys.F2))));
            Assert.Equal(0, changes);
            spread.CancelCellEditing();
            // The key '9' opens the editor with "9" in it, which is one EditChange. That change is
            // refused, and the editor closes.
            Assert.Equal(Refused, Shown(() => Run(spread, "OnKeyPress", new KeyPressEventArgs('9'))));
            Assert.Equal(1, changes);
            Assert.Empty(spread.Controls.OfType<TextBox>());
        }

        [Fact]
        public void ASeasonChangeFillsItsTableOnTheUIThreadAndClosesTheProgressForm()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<GCPointTableControl>(), "fpSpread");
            var sheet = spread.Sheets[0];
            var threads = new HashSet<int>();
            // Every thread that causes a redraw is recorded, so a cell set off the UI thread would
            // add a second ID.
            spread.Invalidated += (s, e) => threads.Add(System.Threading.Thread.CurrentThread.ManagedThreadId);   // each cell set redraws
            sheet.SetActiveCell(1, 4);
            // The season cell at [1, 4] edits through a ComboBox, which appears among the grid's
            // controls.
            typeof(FpSpread).GetMethod("BeginEdit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(spread, new object[] { null });
            var list = spread.Controls.OfType<ComboBox>().Single();
            list.SelectedIndex = 1;   // last season: MatchLastYear.json
            // A SelectedIndex set in code does not raise SelectionChangeCommitted, so the handler
            // is called directly.
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
            // Wins per team are counted from the file, with draws grouped under key 0.
            var wins = JArray.Parse(File.ReadAllText(Path.Combine("Data", "MatchLastYear.json"))).GroupBy(m => (int?)m["WinnerTeamId"]).ToDictionary(g => g.Key ?? 0, g => g.Count());
            var teams = JArray.Parse(File.ReadAllText(Path.Combine("Data", "Team.json"))).ToDictionary(t => (string)t["Name"], t => (int)t["TeamId"]);
            // The table counts as filled when every row shows a known team whose W equals its win
            // count in the file.
            bool Filled() => Enumerable.Range(3, 6).All(r => teams.TryGetValue(sheet.Cells[r, 4].Text, out int t) && sheet.Cells[r, 6].Text == wins[t].ToString());
            var until = DateTime.Now.AddSeconds(20);
            while ((!Filled() || Application.OpenForms.OfType<ProgressForm>().Any()) && DateTime.Now < until) Application.DoEvents();
            Assert.True(Filled());
            Assert.Empty(Application.OpenForms.OfType<ProgressForm>());
            // The count of 2 + 12 matches the bullet and Excel groups counted at start.
            Assert.Equal(2 + 12, sheet.SparklineContainer.Count);   // the other season's groups are gone
            // The only recorded thread is the test thread, which runs the message loop.
            Assert.Equal(new[] { System.Threading.Thread.CurrentThread.ManagedThreadId }, threads);
        }
    }
}
