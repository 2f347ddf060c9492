/*
 * Builds a PDF activity report with iTextSharp in two phases. The Print* methods do not write to
 * the document; they queue elements in order through AddToDocument, some with a description
 * string. CollectAndLinkElement then writes a logo, a gray left band, a header, and a table of
 * contents built from those descriptions. After that it writes the queued elements, turning each
 * description into a named destination that the matching contents entry jumps to. The constructor
 * creates the file and opens the document, and ClosePdf must follow CollectAndLinkElement to
 * finish it.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using iTextSharp.text;
using iTextSharp.text.pdf;
using MiniPomo.Source.DataStructure;
using MiniPomo.Source.UtilsAndLog;

namespace MiniPomo.Source.Commercial.Pdf
  {
  class PdfCreator:IDisposable
    {
    #region pdfelement

    /// <summary>
    /// Number of groups PrintTopTotal takes from its input; it is static and writable, so a change
    /// affects every instance.
    /// </summary>
    public static int MyTop = 10;
    /// <summary>
    /// Upper bound on window rows listed under each application in PrintDetailsBySpan.
    /// </summary>
    public const int MaxWindowTitle = 10;

    /**
     * Gray.
     */
    public static BaseColor GRAY_ALMOST_DARK = new BaseColor(100, 100, 100);

    /**
    * My default font
    */
    public static Font MyDefaultFont = new Font(Font.HELVETICA, 4, Font.NORMAL, BaseColor.DarkGray);
    /// <summary>
    /// The MyDefaultFont variants are all 4 pt Helvetica, normal weight, and differ only in colour.
    /// </summary>
    public static Font MyDefaultFontGray = new Font(Font.HELVETICA, 4, Font.NORMAL, BaseColor.Gray);
    public static Font MyDefaultFontLite = new Font(Font.HELVETICA, 4, Font.NORMAL, BaseColor.LightGray);
    public static Font MyDefaultFontGreen = new Font(Font.HELVETICA, 4, Font.NORMAL,
                                                     new BaseColor(System.Drawing.Color.DarkSlateGray));
    public static Font MyDefaultFontBlueish = new Font(Font.HELVETICA, 4, Font.NORMAL,
                                                       new BaseColor(System.Drawing.Color.LightSlateGray));

    /// <summary>
    /// Despite the name, this uses Font.NORMAL; it styles the 16 pt title in AddPrintHeader.
    /// </summary>
    public static Font ExtraLargeGrayBold = new Font(Font.HELVETICA, 16, Font.NORMAL, BaseColor.DarkGray);
    public static Font VeryLargeGray = new Font(Font.HELVETICA, 6, Font.NORMAL, BaseColor.Gray);
    /// <summary>
    /// Normal weight, white, 7 pt; FrontTOC draws it on a light gray background so the text is
    /// visible.
    /// </summary>
    public static Font VeryLargeWhiteBold = new Font(Font.HELVETICA, 7, Font.NORMAL, BaseColor.White);

    public static Font MyBigFont = new Font(Font.HELVETICA, 6, Font.BOLD, BaseColor.Black);
    public static Font MyBigFontDGray = new Font(Font.HELVETICA, 6, Font.BOLD, BaseColor.DarkGray);

    /// <summary>
    /// Set by Dispose(bool) so a second Dispose call does nothing.
    /// </summary>
    private bool _disposed;
    private readonly Document _pdfdocument;
    private readonly string _filenameout;
    private readonly IconCache _iconcache;
    private DateTime _startall;
    private DateTime _endall;
    /// <summary>
    /// Output queue in write order: Item1 is the element, Item2 the optional contents description
    /// that also names its destination.
    /// </summary>
    private List<Tuple<IElement, string>> _listelem;

    /// <summary>
    /// Span code turned into text by DateHelper.TypeSpanToString on the front page.
    /// </summary>
    private int _typeofspan;

    /// <summary>
    /// Returns null for a null name, a cache Error, or a missing icon; otherwise the cached icon is
    /// converted by IconCache.CacheIcon into an iText Image.
    /// </summary>
    public Image GetIconByName(string exename)
      {
      if (exename == null)
        {
        return null;
        }
      var mycache = _iconcache.GetIcon(exename);
      if ((mycache.ReturnMsg != IconCache.CacheReturn.ReturnMessg.Error) && (mycache.Icon != null))
        {
        return Image.GetInstance(IconCache.CacheIcon(mycache.Icon));
        }
      return null;
      }

    #endregion
    /// <summary>
    /// Size in PDF units; GrayMargin uses the same 297 height for its band.
    /// </summary>
    public readonly Rectangle PageSize = new Rectangle(210, 297);

    /// <summary>
    /// The left margin of 22 is wider than the 18-unit gray band, so body text starts to the right
    /// of it. FileMode.Create replaces an existing file of the same name. The document is opened
    /// here, so content can be added right away.
    /// </summary>
    public PdfCreator(string filename, IconCache iconCache, int typeofspan, DateTime start, DateTime end)
      {
      _startall = start;
      _endall = end;
      _iconcache = iconCache;
      _filenameout = filename;
      _typeofspan = typeofspan;
      _listelem = new List<Tuple<IElement, string>>();
      _pdfdocument = new Document(PageSize, 22, 10, 10, 10);
      PdfWriter.GetInstance(_pdfdocument, new FileStream(_filenameout, FileMode.Create));
      _pdfdocument.Open();
      }
    ~PdfCreator()
      {
      }

    public void Dispose()
      {
      Dispose(true);
      GC.SuppressFinalize(this);
      }

    /// <summary>
    /// The document is disposed only on an explicit Dispose; the flag is set on either path.
    /// </summary>
    private void Dispose(bool disposing)
      {
      if (!_disposed)
        {
        if (disposing)
          {
          _pdfdocument.Dispose();
          }
        _disposed = true;
        }
      }

    /// <summary>
    /// Only queues the element; nothing reaches the PDF until CollectAndLinkElement runs.
    /// </summary>
    public void AddToDocument(IElement e, string linkdesc = null)
      {
      _listelem.Add(new Tuple<IElement, string>(e, linkdesc));
      }

    /// <summary>
    /// The order matters: the front page and the contents precede the page break, and the queued
    /// body follows. The contents entries point to destination names that are only set further down
    /// in this method. The progress total is the full queue size, so StartNewPage markers also bump
    /// it.
    /// </summary>
    public void CollectAndLinkElement(Progressor progressbar)
      {
      _pdfdocument.Add(BottomImage());
      GrayMargin();
      AddPrintHeader(_pdfdocument, "reports@company.example");
      FrontTOC();
      _pdfdocument.Add(Chunk.Nextpage);
      GrayMargin();
      progressbar.Total = _listelem.Count();

      foreach (var queued in _listelem)
        {
        progressbar.Bump();
        // A StartNewPage marker is never added to the PDF; it only causes the gray band to be
        // drawn on the page begun by the preceding Chunk.Nextpage.
        var newpage = queued.Item1 as StartNewPage;
        if (newpage != null)
          {
          var pagetype = (int)newpage.MyType;
          Evilog.L(Convert.ToString(pagetype), Evilog.WARN);
          GrayMargin();
          continue;
          }
        // The destination goes on the first chunk of a Paragraph or Phrase, so one of these with
        // no chunks makes First throw. Elements of any other type are added without a destination.
        if (queued.Item2 != null)
          {
          var e = queued.Item1;
          var chunk = e as Chunk;
          var paragraph = e as Paragraph;
          var phrase = e as Phrase;
          if (paragraph != null)
            {
            paragraph.Chunks.First().SetLocalDestination(queued.Item2);
            }
          else if (chunk != null)
            {
            chunk.SetLocalDestination(queued.Item2);
            }
          else if (phrase != null)
            {
            phrase.Chunks.First().SetLocalDestination(queued.Item2);
            }
          }
        _pdfdocument.Add(queued.Item1);
        }
      }

    /// <summary>
    /// Page breaks in the contents fall unevenly. With i starting at 1, the first break comes at i
    /// = 15, after 14 entries; i is then reset to 1 with the divisor 32, giving 31 entries on the
    /// second page. Because no further reset happens, each later page holds 32 entries (i = 32..63,
    /// then 64..95, and so on).
    /// </summary>
    private void FrontTOC()
      {
      int templatefirst = 15;
      // Descriptions keep queue order; a duplicate gives a second entry pointing to the same
      // destination name.
      var descriptions = _listelem.Where(x => x.Item2 != null).Select(x => x.Item2);
      // The padding spaces widen the gray background band behind the title.
      var chtitle = new Chunk("                               Table of content                               ", VeryLargeWhiteBold);
      chtitle.SetBackground(BaseColor.LightGray, 1.5f, 0.4f, 1.5f, 0.6f);
      var pchtitle = new Paragraph();
      pchtitle.Add(chtitle);
      pchtitle.Alignment = Element.ALIGN_CENTER;
      pchtitle.SpacingBefore = 12;
      pchtitle.SpacingAfter = 12;
      _pdfdocument.Add(pchtitle);
      var p = new Paragraph();
      // Unordered list with a symbol indent of 8.
      var list = new List(false, 8);
      int i = 1;
      foreach (var s in descriptions)
        {
        if (i % templatefirst == 0)
          {
          if (templatefirst == 15)
            {
            i = 1;
            templatefirst = 32;
            }
          p.Add(list);
          _pdfdocument.Add(p);
          _pdfdocument.Add(Chunk.Nextpage);
          GrayMargin();
          p = new Paragraph();
          list = new List(false, 8);
          }
        // The visible text and the goto name are the same string, matching the SetLocalDestination
        // name used in CollectAndLinkElement.
        ListItem li = new ListItem(new Chunk(s, MyDefaultFontBlueish).SetLocalGoto(s));
        li.SpacingAfter = 3;

        list.Add(li);
        i++;
        }
      p.Add(list);
      _pdfdocument.Add(p);
      }

    /// <summary>
    /// Draws an 18-wide, full-height light gray band at the left edge of the current page, so it is
    /// called after each explicit page break.
    /// </summary>
    private void GrayMargin()
      {
      var rectangle = new Rectangle(0, 0, 18, 297f);
      rectangle.BackgroundColor = BaseColor.LightGray;
      _pdfdocument.Add(rectangle);
      }


    /// <summary>
    /// Closing writes out the PDF; call it after CollectAndLinkElement.
    /// </summary>
    public void ClosePdf()
      {
      _pdfdocument.Close();
      }
    public void AddPrintHeader(Document doc, string orgname)
      {
      // The title shows only the major and minor parts of the executing assembly's version.
      var v = Assembly.GetExecutingAssembly().GetName().Version;
      var title = new Chunk($"Seriousd {v.Major}.{v.Minor}", ExtraLargeGrayBold);
      var p = new Paragraph();
      p.Add(title);
      doc.Add(p);
      doc.Add(FrontInfo(DateTime.Now, _startall, _endall, _typeofspan));
      }

    /// <summary>
    /// Dates use the current culture's short date format; Leading 8 sets the line spacing for the
    /// Newline chunks.
    /// </summary>
    private IElement FrontInfo(DateTime now, DateTime startall, DateTime endall, int typeofspan)
      {
      var p = new Paragraph();
      p.Leading = 8f;
      p.IndentationLeft = 3;
      p.Add(Chunk.Newline);
      p.Add(new Chunk($"Created the: {now.ToShortDateString()}", VeryLargeGray));
      p.Add(Chunk.Newline);
      p.Add(Chunk.Newline);
      p.Add(new Chunk($"Starting date: {startall.ToShortDateString()}", VeryLargeGray));
      p.Add(Chunk.Newline);
      p.Add(new Chunk($"Ending date: {endall.ToShortDateString()}", VeryLargeGray));
      p.Add(Chunk.Newline);
      p.Add(Chunk.Newline);
      p.Add(new Chunk($"Time span selected: {DateHelper.TypeSpanToString(typeofspan)}", VeryLargeGray));
      return p;
      }

    /// <summary>
    /// Loaded from the application base directory and fitted into 210/3.3 ≈ 63.6 by 297/3.3 = 90
    /// units. It is then placed absolutely at x 155 with y -8, slightly below the page's bottom
    /// edge.
    /// </summary>
    private Image BottomImage()
      {
      var instance = Image.GetInstance(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fatlogo.png"));
      instance.ScaleToFit((float)(PageSize.Width / 3.3), PageSize.Height / 3.3f);
      instance.SetAbsolutePosition(155, -8);
      return instance;
      }

    /// <summary>
    /// Builds a single line with the report range in the culture's long date format.
    /// </summary>
    private Paragraph FrontTopHeader()
      {
      var p = new Phrase();
      var brand = new Chunk("Seriousd", MyDefaultFont);
      var reportLabel = new Chunk(" activity report:", MyDefaultFont);
      var dates = new Chunk($" from {_startall.ToLongDateString()} to {_endall.ToLongDateString()}.", MyDefaultFontLite);
      p.Add(brand);
      p.Add(reportLabel);
      p.Add(dates);
      return new Paragraph(p);
      }

    /// <summary>
    /// The returned text serves both as a contents entry and as a destination name, so equal header
    /// and dates give equal names.
    /// </summary>
    public string PrintDateStr(string headertxt, DateTime start, DateTime end, bool newline = false)
      {
      return string.Format("{0}: From {1} To {2}", headertxt, start.ToLongDateString(), end.ToLongDateString());
      }

    /// <summary>
    /// An empty headertxt skips the header chunk, while a null one makes Any throw.
    /// </summary>
    public Phrase PrintPrettyDate(string headertxt, DateTime start, DateTime end, bool newline = false)
      {
      var p = new Phrase();
      if (headertxt.Any())
        {
        p.Add(new Chunk(headertxt, MyDefaultFont));
        }
      if (newline)
        {
        p.Add(Chunk.Newline);
        }
      p.Add(new Chunk("From ", MyDefaultFontLite));
      p.Add(new Chunk(start.ToLongDateString(), MyDefaultFontBlueish));
      p.Add(new Chunk(" to ", MyDefaultFontLite));
      p.Add(new Chunk(end.ToLongDateString(), MyDefaultFontBlueish));
      return p;
      }

    public Phrase PrintPrettyDateN(string headertxt, DateTime start, DateTime end)
      {
      return PrintPrettyDate(headertxt, start, end, true);
      }

    /// <summary>
    /// The input is taken in its given order; the first MyTop groups each get a table row and a pie
    /// slice. These elements are queued without descriptions, so none appear in the contents.
    /// </summary>
    public void PrintTopTotal(IGrouping<string, TreeSpewData>[] hashbyname)
      {
      var spacer = new Paragraph();
      var pie = new PdfGraphPie(_startall, _endall);

      AddToDocument(spacer);
      AddToDocument(PrintPrettyDate("Top 10 Applications Usage", _startall, _endall, true));

      var table = new PdfPTable(2);
      foreach (var exename in hashbyname.Take(MyTop))
        {
        string onlyname = exename.Key;
        // TotalFocusTime is summed in seconds; for example, 3725 is shown below as 01:02:05.
        int totaltime = exename.Sum(x => x.TotalFocusTime);
        pie.AddPointToSerie(onlyname, totaltime); //seconds
        var nameCell = new Phrase();
        var chunkname = new Chunk(" " + onlyname, MyDefaultFont);
        // Lifts the name by 1 unit to line up with the 5x5 icon before it.
        chunkname.SetTextRise(1);
        var img = GetIconByName(exename.Key);
        if (img != null)
          {
          img.ScaleToFit(5, 5);
          var iconChunk = new Chunk(img, 0, 0, true);
          nameCell.Add(iconChunk);
          }
        nameCell.Add(chunkname);
        table.AddCell(nameCell);
        var timeCell = new Phrase($" {TimeSpan.FromSeconds(totaltime).ToString()}", MyDefaultFontLite);
        table.AddCell(timeCell);
        }
        {
        // The pie is rendered only after all slices have been added in the loop above.
        var topimg = Image.GetInstance(pie.PrintMySeries());
        AddToDocument(table);
        // Scaled to fit 210 × 0.74 = 155.4 wide by 148.5 high.
        topimg.ScaleToFit((float)(PageSize.Width * 0.74), PageSize.Height / 2);
        topimg.Alignment = Element.ALIGN_CENTER;
        AddToDocument(topimg);
        // The page break plus marker make the next section start on a fresh page that gets the
        // gray band.
        AddToDocument(Chunk.Nextpage);
        var newpage = new StartNewPage();
        AddToDocument(newpage);
        }
      }

    /// <summary>
    /// Only the heading gets a description, so each span appears once in the contents. The
    /// description reads "Detailed statistics : From …" because the header text ends with a space.
    /// Each application gets its own table: a row spanning both columns with its total, then up to
    /// MaxWindowTitle window rows in WinChildEntry order.
    /// </summary>
    public void PrintDetailsBySpan(DateTime start, DateTime end, List<TreeSpewData> data)
      {
      //Summary of days
      var eStart = new Paragraph();
      var headerText = new Chunk("Detailed statistics from ", MyBigFont);
      var startText = new Chunk(start.ToLongDateString(), MyBigFontDGray);
      var toText = new Chunk(" to ", MyBigFont);
      var endText = new Chunk(end.ToLongDateString(), MyBigFontDGray);


      var ephraseStart = new Phrase();
      ephraseStart.Add(headerText);
      ephraseStart.Add(startText);
      ephraseStart.Add(toText);
      ephraseStart.Add(endText);
      eStart.Add(ephraseStart);
      eStart.Add(Chunk.Newline);

      AddToDocument(eStart, PrintDateStr("Detailed statistics ", start, end));
      foreach (var app in data)
        {
        var table = new PdfPTable(2);
        var phraserootname = new Phrase($"{app.RootExecName} - {(TimeSpan.FromSeconds(app.TotalFocusTime)).ToString()}",
                                        MyDefaultFontGray);
        var cellonname = new PdfPCell(phraserootname);
        cellonname.Colspan = 2;
        table.AddCell(cellonname);
        foreach (var window in app.WinChildEntry.Take(MaxWindowTitle))
          {
          var titlePhrase = new Phrase(window.Title, MyDefaultFont);
          var timePhrase = new Phrase((TimeSpan.FromSeconds(window.FocusedTimeInSecond)).ToString(), MyDefaultFontLite);
          table.AddCell(titlePhrase);
          table.AddCell(timePhrase);
          }
        AddToDocument(table);
        AddToDocument(Chunk.Newline);
        }
      }

    /// <summary>
    /// Each inner list is one period, dated from its first placement's OldDate to StartDate. An
    /// empty period is skipped but still bumps the progress bar. The progress total set here is
    /// replaced later by CollectAndLinkElement.
    /// </summary>
    public void PrintDifference(List<List<InfoPlacement>> periods, Progressor progressbar)
      {
      progressbar.Total = periods.Count();
      foreach (var period in periods)
        {
        progressbar.Bump();

        if (period.Any())
          {
          var heading = PrintPrettyDate(
                                            "Applications Usage:",
                                            period.First()
                                                             .OldDate,
                                            period.First()
                                                             .StartDate);
          AddToDocument(heading,
                        PrintDateStr("Applications Usage",
                                     period.First()
                                                      .OldDate,
                                     period.First()
                                                      .StartDate));
          //PdfGraphDiff
          var graph = new PdfGraphDiff(period.First().OldDate, period.First().StartDate);
          var table = new PdfPTable(5);
          table.AddCell(new Phrase("Rank", MyDefaultFont));
          table.AddCell(new Phrase("Application", MyDefaultFont));
          table.AddCell(new Phrase("Usage", MyDefaultFont));
          table.AddCell(new Phrase("Place: +/-", MyDefaultFont));
          table.AddCell(new Phrase("Progress", MyDefaultFont));
          foreach (var placement in period)
            {
            var nametoprint = placement.SpewData.RootExecName;
            var rank = new Phrase($"{placement.RankPos}", MyDefaultFontGray);
            var name = new Phrase(placement.SpewData.RootExecName, MyDefaultFontGray);
            // P1 shows one decimal of a percentage in the current culture; for example, 0.1234
            // becomes about 12.3 %.
            var usage = new Phrase($"{placement.PercentUsage:P1}", MyDefaultFontGray);
            var percentusage = placement.PercentUsage;
            var placedif = new Phrase($"{placement.PlaceWon}", MyDefaultFontGray);
            var progressdif = new Phrase($"{placement.ProgressPrct:P1}", MyDefaultFontGray);
            var nophrase = new Phrase("NEW ENTRY", MyDefaultFontBlueish);
            table.AddCell(rank);
            table.AddCell(name);
            table.AddCell(usage);

            double progressperc = 0d;
            // A new entry has no earlier rank, so both difference columns show NEW ENTRY and the
            // graph receives a progress of 0.
            if (!placement.NewEntry)
              {
              table.AddCell(placedif);

              progressperc = placement.ProgressPrct;
              table.AddCell(progressdif);
              }
            else
              {
              table.AddCell(nophrase);
              table.AddCell(nophrase);
              }
            // The name is passed twice, once for the usage series and once for the progress
            // series.
            graph.AddPointToSerie(nametoprint, percentusage, nametoprint, progressperc);
            }
          AddToDocument(table);
          var topimg = Image.GetInstance(graph.PrintMySeries());
          topimg.ScaleToFit((float)(PageSize.Width * 0.74), PageSize.Height / 2);
          topimg.Alignment = Element.ALIGN_CENTER;
          AddToDocument(topimg);
          AddToDocument(Chunk.Nextpage);
          var newpage = new StartNewPage();
          AddToDocument(newpage);
          }
        }
      }

    /// <summary>
    /// Groups are expected in ranking order; the first 15 are shown. The time is the group'graph
    /// total and the icon comes from its first item.
    /// </summary>
    public void PrintTopTitle(IEnumerable<IGrouping<string, FocusedWindowInfo>> hashbytitle)
      {
      var spacer = new Paragraph();

      AddToDocument(spacer);
      AddToDocument(PrintPrettyDate("Top 15 Titles ", _startall, _endall, true));

      var table = new PdfPTable(2);
      // Relative widths: the title column takes four fifths of the table.
      table.SetWidths(new float[] { 80, 20 });
      foreach (var window in hashbytitle.Take(15))
        {
        string windowtitle = window.Key;
        int totaltime = window.Sum(x => x.FocusedTimeInSecond);
        var nameCell = new Phrase();
        var chunkname = new Chunk(" " + windowtitle, MyDefaultFont);
        chunkname.SetTextRise(1);
        // The icon comes from the first window's process name, because the group key is a title
        // and not an executable.
        var img = GetIconByName(window.First().ProcessName);
        if (img != null)
          {
          img.ScaleToFit(5, 5);
          var iconChunk = new Chunk(img, 0, 0, true);
          nameCell.Add(iconChunk);
          }
        nameCell.Add(chunkname);
        table.AddCell(nameCell);
        var timeCell = new Phrase($" {TimeSpan.FromSeconds(totaltime).ToString()}", MyDefaultFontLite);
        table.AddCell(timeCell);
        }

      AddToDocument(table);
      AddToDocument(Chunk.Nextpage);
      var newpage = new StartNewPage();
      AddToDocument(newpage);
      }
    }
  }
