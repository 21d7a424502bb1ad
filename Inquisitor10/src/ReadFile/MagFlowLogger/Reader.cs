/*
 * Reads a MagFlow logger text file in three parts: a first line that is skipped, key=value
 * settings up to a StartData line, and then comma-separated rows in which any row starting with
 * "Date" is a header. Headers create measures and rebuild the static _columnMap from column
 * position to measure index. Data rows follow that map, so a later header with reordered or added
 * columns still feeds the right measures. The daily report is built from the detailed one at the
 * end.
 */
using System;
using System.Globalization;
using System.IO;

namespace Inquisitor10.ReadFile.MagFlowLogger
{
    /// <summary>
    /// The reader
    /// </summary>
    internal static class Reader
	{
	    /// <summary>
	    /// Maps each data column of the current header to its measure index.
	    /// </summary>
	    private static System.Collections.Generic.List<int> _columnMap;
	    /// <summary>
	    /// Reads the specified path.
	    /// </summary>
	    /// <param name="path">The path.</param>
	    /// <param name="detailedReport">The detailed report.</param>
	    /// <param name="dailyReport">The daily report.</param>
	    public static void Read(String path, out DetailedReport detailedReport, out DailyReport dailyReport)
	    {
	        detailedReport = new DetailedReport();
	        
	        using (var reader = new StreamReader(path))
	        {
	            //Header
	            reader.ReadLine();

                ReadSettings(reader);

                // Clearing the id after ReadSettings means a SiteId read there does not survive,
                // while SiteName does.
                Configuration.Site.Id = String.Empty;

                ReadData(reader, detailedReport);
	        }

		    dailyReport = DailyReport.Build(detailedReport);
        }

	    /// <summary>
	    /// Reads the data.
	    /// </summary>
	    /// <param name="reader">The reader.</param>
	    /// <param name="detailedReport">The detailed report.</param>
	    private static void ReadData(StreamReader reader, DetailedReport detailedReport)
	    {
	        var line = string.Empty;
	        var notYetStarted = true;
	        // The map is static, so it is reset here to keep a previous file's mapping from
	        // applying to this one.
	        _columnMap = null;
            var processedLines = new System.Collections.Generic.List<string>();
			
	        while ((line = reader.ReadLine()) != null)
	        {
	            var cells = line.Split(',');
	            
                // Header rows can appear more than once; only the first creates a measure for
                // every column.
                if (cells[0] == "Date")
	            {
	                notYetStarted = ProcessHeader(detailedReport, notYetStarted, cells);
	            }
	            else
	            {
	                ProcessData(detailedReport, cells);
	            }

	            processedLines.Add(line);
	        }
	    }
	    /// <summary>
	    /// Processes the data.
	    /// </summary>
	    /// <param name="detailedReport">The detailed report.</param>
	    /// <param name="cells">The cells.</param>
	    private static void ProcessData(DetailedReport detailedReport, string[] cells)
	    {
	        var date = DateTime.Parse(cells[0]);
	        
            for (var i = 1; i < cells.Length; i++)
	        {
	            // Only a FormatException is skipped, leaving that cell out; any other exception
	            // leaves the method.
	            try
	            {
	                double variable = Convert.ToDouble(cells[i], CultureInfo.InvariantCulture);
	                // Without a map, or for a column past the latest header's length, cell i falls
	                // back to Measures[i - 1].
	                var index = _columnMap != null && i - 1 < _columnMap.Count ? _columnMap[i - 1] : i - 1;
	                detailedReport.Measures[index].AddValue(date, variable);
                }
	            catch (FormatException)
	            {}
	        }
	    }

	    /// <summary>
	    /// Processes the header.
	    /// </summary>
	    /// <param name="detailedReport">The detailed report.</param>
	    /// <param name="notYetStarted">if set to <c>true</c> [not yet started].</param>
	    /// <param name="cells">The cells.</param>
	    /// <returns></returns>
	    private static bool ProcessHeader(DetailedReport detailedReport, bool notYetStarted, string[] cells)
	    {
	        // A new map is built for every header, so data rows always follow the latest header.
	        _columnMap = new System.Collections.Generic.List<int>();
	        if (notYetStarted)
	        {
	            for (var i = 1; i < cells.Length; i++)
	            {
	                // Titles containing "totaliser" in any case become Difference measures hidden
	                // from the graph; all other titles become MinAvgMax measures shown on the
	                // graph.
	                if (cells[i].ToLower().Contains("totaliser"))
	                {
	                    detailedReport.Measures.Add(new Measure(Processors.Difference, cells[i], true, false));
	                }
	                else
	                {
	                    detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, cells[i], true, true));
	                }
	                // On the first header, column i - 1 maps to the measure just appended.
	                _columnMap.Add(detailedReport.Measures.Count - 1);
	            }

	            notYetStarted = false;
	        }
	        else
	        {
	            for (var i = 1; i < cells.Length; i++)
	            {
	                bool exists = false;
	                int index = 0;
	                // Looks for an exact title match. When none is found, index ends at the old
	                // measure count, which is where the new measure is appended. With three
	                // measures and a new title, index is 3 and the new measure lands at position
	                // 3.
	                foreach (var measure in detailedReport.Measures)
	                {
	                    if (measure.Title == cells[i])
	                    {
	                        exists = true;
	                        break;
	                    }
	                    index++;
	                }

	                if (!exists)
	                {
	                    if (cells[i].ToLower().Contains("totaliser"))
	                    {
	                        detailedReport.Measures.Add(new Measure(Processors.Difference, cells[i], true, false));
	                    }
	                    else
	                    {
	                        detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, cells[i], true, true));
	                    }
	                }
	                _columnMap.Add(index);
	            }
	        }
	        // False once the first header has been handled; the caller stores it for the next
	        // header.
	        return notYetStarted;
	    }

	    /// <summary>
	    /// Reads the settings.
	    /// </summary>
	    /// <param name="reader">The reader.</param>
	    private static void ReadSettings(StreamReader reader)
	    {
	        string line = string.Empty;
	        // Each settings line is split at '='; only SiteName and SiteId are used, and other
	        // keys are ignored. The loop also consumes the StartData line itself.
	        while ((line = reader.ReadLine()) != "StartData")
	        {
	            var cells = line.Split('=');

	            if (cells[0] == "SiteName")
	            {
	                Configuration.Site.Site = cells[1];
	            }
	            else if (cells[0] == "SiteId")
	            {
	                Configuration.Site.Id = cells[1];
	            }
	        }
	    }
	}
}
