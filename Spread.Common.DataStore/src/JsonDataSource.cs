/*
 * Serves demo data models read mostly from JSON files in a Data folder relative to the working
 * directory, deserialized with Json.NET on every call. Nothing is cached, so each lookup rereads
 * its file, and filters and single-item lookups run as LINQ queries over the freshly loaded lists.
 * The match and aging-report methods then randomize dates, order and IDs on the loaded objects.
 * UpdateInvoice and SaveObjectToJsonFile write JSON back and ignore write failures.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Spread.Common.DataStore.Models;
using Spread.Common.DataStore.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace Spread.Common.DataStore
{
	public class JsonDataSource
	{
		// the path is relative to the current working folder
		private const string _jsonPath = @".\Data";

		internal JsonDataSource()
		{
		}

		private string GetJSonFromFile(string filePath)
		{
			return FileUtilities.ReadTextFromFile(filePath);
		}

		/// <summary>
		/// Overwrites every match date with a random day. Current matches fall in the year taken
		/// from selectedYr and previous matches in the year before it, so the dates read from the
		/// files are discarded.
		/// </summary>
		private void UpdateDateInMatchData(List<Match> matchListCurrent, List<Match> matchListPrevious, string selectedYr)
		{
			// current
			int year;
			int month;
			int day;
			int currentMonth;
			int currentDay;
			long range;
			var randomGen = new Random();
			DateTime start = DateTime.Now;

			string[] yearSplit = selectedYr.Split('-');
			// For "2019-2020" the part after the dash, 2020, is used; with no dash the whole
			// string is used. A non-numeric part makes Convert throw FormatException.
			int yearNum = (yearSplit.Count() < 2) ? Convert.ToInt32(yearSplit[0]) : Convert.ToInt32(yearSplit[1]);
			int nYr = yearNum;

			// In the current year the range stops at today. If today were March 10 in a non-leap
			// year, the range is 68 days, so dates run from January 1 to March 9 and none lies in
			// the future.
			if (nYr == DateTime.Now.Year)
			{
				year = yearNum;
				month = 1;
				day = 1;

				currentMonth = DateTime.Now.Month;
				currentDay = DateTime.Now.Day;

				start = new DateTime(year, month, day);

				TimeSpan rangeTS = new DateTime(year, currentMonth, currentDay) - start;
				range = rangeTS.Days;
			}
			else
			{
				year = yearNum;
				month = 1;
				day = 1;

				currentMonth = 12;
				currentDay = 31;

				start = new DateTime(year, month, day);

				// For a full non-leap year the range is 364, the span from January 1 to December
				// 31.
				TimeSpan rangeTS = new DateTime(year, currentMonth, currentDay) - start;
				range = rangeTS.Days;
			}

			foreach (Match match in matchListCurrent)
			{
				match.MatchDate = this.RandomDay(randomGen, (int)range, start);
			}

			// previous
			year = yearNum - 1;
			month = 1;
			day = 1;

			currentMonth = 12;
			currentDay = 31;

			start = new DateTime(year, month, day);

			TimeSpan rangeTSPrev = new DateTime(year, currentMonth, currentDay) - start;
			range = rangeTSPrev.Days;

			foreach (Match match in matchListPrevious)
			{
				match.MatchDate = this.RandomDay(randomGen, (int)range, start);
			}
		}

		private DateTime RandomDay(Random gen, int range, DateTime start)
		{
			// Random.Next(range) yields 0 to range-1, so the last day of the range is never
			// picked. A range of 0 always returns start.
			return start.AddDays(gen.Next(range));
		}

		public List<Customer> GetAllCustomers()
		{
			var data = File.ReadAllText(Path.Combine(_jsonPath, "Customers.json"));
			var model = JsonConvert.DeserializeObject<List<Customer>>(data);

			return model;
		}

		public List<Customer> GetAgingReportCustomers()
		{
			var data = File.ReadAllText(Path.Combine(_jsonPath, "AgingReportCustomers.json"));
			var model = JsonConvert.DeserializeObject<List<Customer>>(data);
			return model;
		}

		public List<Parts> GetAllParts()
		{
			var data = File.ReadAllText(Path.Combine(_jsonPath, "Parts.json"));
			var model = JsonConvert.DeserializeObject<List<Parts>>(data);
			return model;
		}

		public List<string> GetAllInvoiceIDs()
		{
			return this.GetAllInvoices().Select(inv => inv.ID).ToList();
		}

		/// <summary>
		/// Tries FileUtilities.LoadJSON first; on any exception it falls back to Invoice.json in
		/// the Data folder.
		/// </summary>
		public List<Invoice> GetAllInvoices()
		{
			string data = string.Empty;
			try
			{
				data = FileUtilities.LoadJSON("Invoice.json");
			}
			catch
			{
				data = File.ReadAllText(Path.Combine(_jsonPath, "Invoice.json"));
			}
			return JsonConvert.DeserializeObject<List<Invoice>>(data);
		}

		public List<Invoice> GetAgingReportInvoices()
		{
			var data = File.ReadAllText(Path.Combine(_jsonPath, "AgingReportInvoices.json"));
			var model = JsonConvert.DeserializeObject<List<Invoice>>(data);
			return model;
		}

		public List<Invoice> GetAgingReportInvoices(DateTime startDate, DateTime endDate)
		{
			var random = new Random();
			var invoices = this.GetAgingReportInvoices();
			// Keeps invoices created within the inclusive date range, then shuffles them by
			// sorting on a random key.
			invoices = invoices.Where(inv => {
				return inv.CreatedOn >= startDate && inv.CreatedOn <= endDate;	
			}).OrderBy(inv => random.Next()).ToList();
			// The kept count is random. With 200 matches it lies between 60 and 200. With 45
			// matches the lower bound becomes 45, so all 45 are kept. Zero matches give an empty
			// list.
			int size = random.Next(Math.Min(60, invoices.Count), 300);
			invoices = invoices.Take(Math.Min(size, invoices.Count)).ToList();
			// IDs are replaced by 101, 102 and so on in shuffled order. These objects were just
			// deserialized, so the file keeps its own IDs.
			int lastInvoiceId = 101;
			for (int i = 0; i < invoices.Count; i++)
			{
				Invoice invoice = invoices[i];
				int newId = lastInvoiceId++;
				invoice.ID = newId.ToString();
			}
			return invoices.ToList();
		}

		public Customer GetCustomer(int id)
		{
			// Returns null when no customer has the ID, and the whole file is reread on each call.
			return this.GetAllCustomers().Where(cust => cust.ID == id).FirstOrDefault();
		}

		public Vehicle GetVehicle(string id)
		{
			var data = File.ReadAllText(Path.Combine(_jsonPath, "Vehicle.json"));
			var model = JsonConvert.DeserializeObject<List<Vehicle>>(data);
			return model.Where(v => v.ID == id).FirstOrDefault();
		}

		public Invoice GetInvoice(string id)
		{
			return this.GetAllInvoices().Where(inv => inv.ID == id).FirstOrDefault();
		}

		public Parts GetParts(string id)
		{
			return this.GetAllParts().Where(p => p.ID == id).FirstOrDefault();
		}

		public List<InvoiceParts> GetInvoiceParts(string invoiceID)
		{
			var data = File.ReadAllText(Path.Combine(_jsonPath, "InvoiceParts.json"));
			var model = JsonConvert.DeserializeObject<List<InvoiceParts>>(data);
			return model.Where(invP => invP.InvoiceID == invoiceID).ToList();
		}

		public List<InvoiceServices> GetInvoiceServices(string invoiceID)
		{
			var data = File.ReadAllText(Path.Combine(_jsonPath, "InvoiceServices.json"));
			var model = JsonConvert.DeserializeObject<List<InvoiceServices>>(data);
			return model.Where(invS => invS.InvoiceID == invoiceID).ToList();
		}

		public void UpdateInvoice(Invoice invoice)
		{
			List<Invoice> invoiceList = this.GetAllInvoices();
			// The invoice ID must exist in the file; otherwise inv is null and the next assignment
			// throws NullReferenceException. Only the three totals are copied over.
			Invoice inv = invoiceList.Where(inv_ => inv_.ID == invoice.ID).FirstOrDefault();
			inv.TotalPartsAmount = invoice.TotalPartsAmount;
			inv.TotalServiceAmount = invoice.TotalServiceAmount;
			inv.TotalAmount = invoice.TotalAmount;
			try
			{
				// Writes the whole list back to Invoice.json in the Data folder, indented. Any
				// write failure is swallowed.
				File.WriteAllText(
					Path.Combine(_jsonPath, "Invoice.json"),
					JsonConvert.SerializeObject(invoiceList, Newtonsoft.Json.Formatting.Indented)
				);
			}
			catch (Exception ex) { }
		}

		public List<Invoice> GetInvoiceByCustomerID(int customerID)
		{
			return this.GetAllInvoices().Where(inv => inv.CustomerID == customerID).ToList();
		}

		public List<Invoice> GetInvoiceByVehicleID(string vehicleID)
		{
			return this.GetAllInvoices().Where(inv => inv.VehicleID == vehicleID).ToList();
		}

		public List<Invoice> GetInvoiceByCustomerName(string customerName)
		{
			var customers_ = JsonConvert.DeserializeObject<List<Customer>>(File.ReadAllText(Path.Combine(_jsonPath, "Customers.json")));
			var invoices_ = this.GetAllInvoices();
			// Several customers may share a name. Their invoices are appended customer by
			// customer, and no match gives an empty list.
			var customers = customers_.Where(cust => cust.Name == customerName).ToList();
			List<Invoice> invoices = new List<Invoice>();
			foreach (var customer in customers)
				invoices.AddRange(invoices_.Where(
					inv => inv.CustomerID == customer.ID
				).AsEnumerable());
			return invoices;
		}

		public List<Team> GetAllTeams()
		{
			var json = GetJSonFromFile(Path.Combine(_jsonPath, "Team.json"));
			// Dates in the file are parsed as day/month/year.
			var isoDateTimeConverter = new IsoDateTimeConverter { DateTimeFormat = "dd/MM/yyyy" };
			return JsonConvert.DeserializeObject<List<Team>>(json, isoDateTimeConverter);
		}

		public List<Match>[] GetCurrentAndPreviousMatches(int range, string selectedYr)
		{
			string currJSon = "";
			string preJSon = "";

			// The gap between the current year and range picks the file pair. For example, a gap
			// of 2 reads the second-last year as current and the third-last as previous. A gap of
			// 4 has no previous file, so the previous list is empty. Any other gap leaves both
			// names empty.
			switch (DateTime.Now.Year - range)
			{
				case 0:
					currJSon = "MatchCurrentYear.json";
					preJSon = "MatchLastYear.json";
					break;
				case 1:
					currJSon = "MatchLastYear.json";
					preJSon = "MatchSecondLastYear.json";
					break;
				case 2:
					currJSon = "MatchSecondLastYear.json";
					preJSon = "MatchThirdLastYear.json";
					break;
				case 3:
					currJSon = "MatchThirdLastYear.json";
					preJSon = "MatchFourthLastYear.json";
					break;
				case 4:
					currJSon = "MatchFourthLastYear.json";
					preJSon = "";
					break;
			}

			string currMatchJSon = GetJSonFromFile(Path.Combine(_jsonPath, currJSon));
			var isoDateTimeConverter = new IsoDateTimeConverter { DateTimeFormat = "dd/MM/yyyy" };
			var cMatchList = JsonConvert.DeserializeObject<List<Match>>(currMatchJSon, isoDateTimeConverter);
			string prevMatchJSon = null;
			if (preJSon != "")
			{
				prevMatchJSon = GetJSonFromFile(Path.Combine(_jsonPath, preJSon));
			}

			// An empty list rather than null keeps the date update loop and callers working when
			// there is no previous file.
			List<Match> pMatchList = null;
			if (prevMatchJSon != null)
			{
				pMatchList = JsonConvert.DeserializeObject<List<Match>>(prevMatchJSon, isoDateTimeConverter);
			}
			else
			{
				pMatchList = new List<Match>();
			}

			// Dates are assigned from selectedYr, not from range, so the file chosen and the years
			// written to the matches can differ.
			this.UpdateDateInMatchData(cMatchList, pMatchList, selectedYr);

			return new List<Match>[] { cMatchList, pMatchList };
		}

		public List<Employee> GetAllEmployees()
		{
			var json = GetJSonFromFile(Path.Combine(_jsonPath, "Employee.json"));
			var isoDateTimeConverter = new IsoDateTimeConverter { DateTimeFormat = "dd/MM/yyyy" };
			return JsonConvert.DeserializeObject<List<Employee>>(json, isoDateTimeConverter);
		}

		public List<AbsenceSchedule> GetAbsenceScheduleList()
		{
			var json = GetJSonFromFile(Path.Combine(_jsonPath, "AbsenceSchedule.json"));
			var isoDateTimeConverter = new IsoDateTimeConverter { DateTimeFormat = "dd/MM/yyyy" };
			return JsonConvert.DeserializeObject<List<AbsenceSchedule>>(json, isoDateTimeConverter);
		}

		public List<MovieRecord> GetMovieRecords()
		{
			var json = GetJSonFromFile(Path.Combine(_jsonPath, "movie_data.json"));
			return JsonConvert.DeserializeObject<List<MovieRecord>>(json);
		}

		/// <summary>
		/// Save Object list to Json file
		/// </summary>
		/// <param name="filePath">full file path of the target Json file</param>
		/// <param name="obj">Object list</param>
		public void SaveObjectToJsonFile(string filePath, object obj)
		{
			// Serialized without indentation, unlike UpdateInvoice. Write errors are swallowed, so
			// a caller cannot tell that the save failed.
			string json = JsonConvert.SerializeObject(obj);
			try
			{
				File.WriteAllText(filePath, json);
			}
			catch (Exception ex) { }
		}
	}
}
