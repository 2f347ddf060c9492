using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using MiniPomo.Properties;

namespace MiniPomo
{
    class TodoView
    {
        public const int DetectNothing = 0;
        public const int DetectNewActivity = 1;
        public const int DetectMaybeActivity = 2;
        public const int DetectTask = 3;

        /// <summary>
        /// Patterns come from resources; group 1 of a new-activity match is taken as the activity
        /// name.
        /// </summary>
        public static readonly string MRegexNewActivity = Resources.resTodoView_cs0_s_s_;
        public static Regex ValidateNewActivity = new Regex(MRegexNewActivity);
        public static readonly string MRegexMaybeActivity = Resources.resTodoView_cs1_s_;
        public static Regex ValidateNewMaybeActivity = new Regex(MRegexMaybeActivity);

        /// <summary>
        /// Group 1 of a completion match is read as the task name, group 2 as pomodoros done and
        /// group 3 as pomodoro length; both counts go through int.Parse.
        /// </summary>
        public static readonly string MRegexPomoCompletion = Resources.resTodoView_cs2_A_Z_s_s_d_p_d_p_s_;
        public static Regex ValidatePomoCompletion = new Regex(MRegexPomoCompletion);

        /// <summary>
        /// Group 1 of a priority match is the priority string, used when parsing tasks and when
        /// choosing the selection highlight.
        /// </summary>
        public static readonly string MRegexTaskPriority = Resources.resTodoView_cs4_A_Z_;
        public static Regex ValidateTaskPriority = new Regex(MRegexTaskPriority);

        /// <summary>
        /// Partly transparent highlight (alpha 0x5A of 0xFF) for lines that look like activities
        /// and for selected tasks without a priority.
        /// </summary>
        public static SolidColorBrush ColorSyntax = new SolidColorBrush(Color.FromArgb(0x5A, 0xFF, 0xF0, 0x00));

        private readonly DataActivityModel _mData;
        private readonly RichTextBox _mTodoBox;
        private readonly TreeView _mTreeView;
        public ObservableCollection<PomoActivity> CurrViewSource { get; set; }

        /// <summary>
        /// Activity the tree keys act on; it is set from tree selection, where a selected task
        /// stands for its parent activity.
        /// </summary>
        private PomoActivity _currSelectedActivity;

        /// <summary>
        /// TextPointers taken before the document is replaced still point into the old document,
        /// which is why the autosave handler restores the caret by offset.
        /// </summary>
        public FlowDocument GetTodoDocument
        {
            get
            {
                lock (_locker)
                {
                    return _mTodoBox.Document;
                }
            }
            set
            {
                lock (_locker)
                {
                    _mTodoBox.Document = value;
                }
            }
        }

        public SolidColorBrush GetDefaultTextBrushes()
        {
            return (SolidColorBrush)_mTreeView.TryFindResource(Resources.resTodoView_cs5_BrushZenText_) ?? Brushes.Gray;
        }

        /// <summary>
        /// The lock is re-entrant, so UpdateDataFromView can call UpdateViewFromData, which sets
        /// GetTodoDocument, while already holding it.
        /// </summary>
        private readonly Object _locker = new Object();

        public TodoView(RichTextBox todobox, TreeView treeview, DataActivityModel data)
        {
            _mData = data;
            _mTodoBox = todobox;
            _mTreeView = treeview;

            HandlerForTreeChange();

            // Renders once so CurrViewSource is set before the key handlers that add to or remove
            // from it are attached.
            UpdateViewFromData();
            HandlerForAutoSave();

            _mTodoBox.PreviewMouseRightButtonDown += TodoTextBoxPreviewMouseDown;
            _mTodoBox.PreviewMouseRightButtonUp += TodoTextBoxPreviewMouseUp;

            // Key-up rather than key-down, so the typed character is already in the run when its
            // line is classified.
            _mTodoBox.KeyUp += TodoBoxKeyUp;

            _mTreeView.ItemsSource = _mData.ActivityList();
            _mTreeView.PreviewKeyDown += TreeViewPreviewKeyDown;
        }

        private void AddTodoView()
        {
            if (_currSelectedActivity == null)
            {
                return;
            }

            // Adds only when not already in the view source, so repeated tracking never duplicates
            // an activity in the view. The render runs either way, as it skips untracked entries.
            if (CurrViewSource != null && CurrViewSource.All(x => x != _currSelectedActivity))
            {
                CurrViewSource.Add(_currSelectedActivity);
            }
            UpdateViewFromData();
        }

        private void RemoveFromView()
        {
            if (_currSelectedActivity == null)
            {
                return;
            }
            CurrViewSource.Remove(_currSelectedActivity);
            UpdateViewFromData();
        }

        private void TreeViewPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space or Enter toggles tracking of the selected activity: tracking adds it to the
            // view and moves the caret to its title, untracking removes it.
            if (e.Key == Key.Space || e.Key == Key.Enter)
            {
                // Use special key to Track or untrack a list
                if (_currSelectedActivity != null)
                {
                    if (!_currSelectedActivity.Tracked)
                    {
                        _mData.SetTrackingByUid(_currSelectedActivity.Uid);
                        // AddTodoView re-renders before ScrollToUid runs, so the new activity's
                        // title is already in the document when it is searched for.
                        AddTodoView();

                        if (!ScrollToUid(_currSelectedActivity.Uid))
                        {
                            return;
                        }
                    }
                    else
                    {
                        _mData.UnsetTrackingByUid(_currSelectedActivity.Uid);
                        RemoveFromView();
                    }
                }
                return;
            }

            // Backspace or Delete untracks the selected activity, deletes it from the model and
            // drops it from the view; every other key is ignored.
            if (e.Key != Key.Back && e.Key != Key.Delete)
            {
                return;
            }

            if (_currSelectedActivity == null)
            {
                return;
            }
            
            _mData.UnsetTrackingByUid(_currSelectedActivity.Uid);
            _mData.DeleteActivity(_currSelectedActivity);
            RemoveFromView();
        }

        private void HandlerForAutoSave()
        {
            // The caret is saved as a symbol offset from the document start, because
            // UpdateDataFromView replaces the whole document and the old TextPointer would refer
            // to the discarded one.
            _mTodoBox.LostFocus += (obj, ev) =>
            {
                lock (_locker)
                {
                    var currpointer = _mTodoBox.CaretPosition;
                    var currOffset = _mTodoBox.Document.ContentStart.GetOffsetToPosition(currpointer);
                    UpdateDataFromView();

                    // Example: a caret at offset 42 returns to offset 42 of the rebuilt document;
                    // if that document is shorter, GetPositionAtOffset gives null and the caret is
                    // left as the new document sets it.
                    var origpos = _mTodoBox.Document.ContentStart.GetPositionAtOffset(currOffset);

                    if (origpos != null)
                    {
                        _mTodoBox.CaretPosition = origpos;
                    }
                }
            };
        }

        private void HandlerForTreeChange()
        {
            // A null selection, a task without a parent or any other kind of item keeps the
            // previously selected activity.
            _mTreeView.SelectedItemChanged += (obj, e) =>
            {
                // Cast to PomoActivity, cast to PomoTask
                var activity = e.NewValue as PomoActivity;
                if(activity != null)
                {
                    _currSelectedActivity = activity;
                    return;
                }

                var task = e.NewValue as PomoTask;
                if(task != null && task.ParentActivity != null)
                {
                    _currSelectedActivity = task.ParentActivity;
                }
            };
        }
        
        private void TodoBoxKeyUp(object sender, KeyEventArgs e)
        {
            RealTimeKeyMonitor(ref e);
        }

        public void SaveCaret()
        {
            // get the caret location
            var caret = _mTodoBox.CaretPosition;
            caret.GetOffsetToPosition(_mTodoBox.Document.ContentStart);
        }


        /// <summary>
        /// Returns the UID of any InfoElementTag on the run, or null for an untagged run or another
        /// tag type.
        /// </summary>
        private static Guid? GuidFromRun(Run r)
        {
            var info = r.Tag as InfoElementTag;
            return info == null ? null : (Guid?)info.UID;
        }


        /// <summary>
        /// Compares this run with the first run of the line above; true only when that run has an
        /// InfoTask tag and both runs carry the same UID, marking this line as a duplicate.
        /// </summary>
        private bool IsNewLine(ref Run runSource)
        {
            InfoTask source;
            Run prevRunElement;
            FromLineNumberToRunElement(runSource.ContentStart, -1, out source, out prevRunElement);
            
            if (source == null) return false;

            var prevuid = GuidFromRun(prevRunElement);
            var newuid = GuidFromRun(runSource);

            return prevuid == newuid;
        }

        private void RealTimeKeyMonitor(ref KeyEventArgs e)
        {
            var pointerinfo = _mTodoBox.CaretPosition;
            if(pointerinfo == null)
            {
                return;
            }

            var linestart = pointerinfo.GetLineStartPosition(0);
            if(linestart == null)
            {
                return;
            }

            // The element after the line start may be a Paragraph, whose first inline is used, or
            // the Run itself.
            var adjelement = linestart.GetAdjacentElement(LogicalDirection.Forward);

            Run runElement = null;
            var paragraph0 = adjelement as Paragraph;
            if(paragraph0 != null)
            {
                runElement = paragraph0.Inlines.FirstInline as Run;
            }
            else
            {
                runElement = adjelement as Run;
            }

            if(runElement == null)
            {
                return;
            }

            // Only runs sitting directly in a Paragraph are handled; a run inside a Span or
            // another inline container is ignored.
            var paragraph = runElement.Parent as Paragraph;
            if(paragraph == null)
            {
                return;
            }

            // We find the activity line
            // Run Parent -> Paragraph
            // 	   Paragraph Parent -> FlowDocument
            // FlowDocument (Document)
            // 	   FlowDocument CaretPosition -> TextPointer

            CheckForCopyOfUid(ref runElement);

            // A duplicated UID is replaced first, then the line is classified and edited according
            // to the result.
            string activity;
            var activityLevel = CheckSyntaxToEvent(ref runElement, out activity);
            HandleActivityEdition(e, ref runElement, activityLevel);
        }

        /// <summary>
        /// Only tagged runs are checked; a run that repeats the UID of the task line above gets a
        /// fresh InfoTask tag, so parsing back treats it as a separate task.
        /// </summary>
        private void CheckForCopyOfUid(ref Run run)
        {
            var info = run.Tag as InfoElementTag;
            if (info == null)
            {
                return;
            }

            if(IsNewLine(ref run))
            {
                // It's a copy! set a new uid
                run.Tag = new InfoTask { UID = Guid.NewGuid() };
            }
        }

        /// <summary>
        /// Scans every activity in the view source and every task of each, returning false at the
        /// first UID equal to the argument.
        /// </summary>
        private bool IsUniqueUID(Guid uid)
        {
            for(var i = 0; i < CurrViewSource.Count; i++)
            {
                if(CurrViewSource[i].Uid == uid)
                {
                    return false;       // Activity uid clash....
                }
                for(var j = 0; j < CurrViewSource[i].TaskLists.Count; j++)
                {
                    if(CurrViewSource[i].TaskLists[j].Uid == uid)
                    {
                        return false;       // Task uid clash...
                    }
                }
            }

            return true;
        }

        private void HandleActivityEdition(KeyEventArgs e, ref Run run, int typedetected)
        {
            // Maybe-activity lines only get the syntax highlight; task and nothing results pass
            // through with no change.
            switch (typedetected)
            {
                case DetectMaybeActivity:
                    run.Background = ColorSyntax;
                    break;
                case DetectNewActivity:
                    // A line already tagged as an activity reacts only to Enter: the paragraph is
                    // split after the run and the caret moves into the new paragraph.
                    if (run.Tag is InfoActivity)
                    {
                        // Is it an activity already with Tag? Then we just move the caret to the next linestart.
                        if (e.Key == Key.Enter)
                        {
                            // We send a caret to the next line, and tag will take care of the rest
                            var pointer = run.ElementEnd.InsertParagraphBreak();
                            lock (_locker)
                            {
                                _mTodoBox.CaretPosition = pointer;
                                // Set a proper paragraph style
                                if (pointer.Paragraph != null)
                                {
                                    // The new paragraph takes the box's own font settings, so it
                                    // does not keep the bold 16-point title styling set by
                                    // SetupParagraphStyle.
                                    pointer.Paragraph.Foreground = _mTodoBox.Foreground;
                                    pointer.Paragraph.FontSize = _mTodoBox.FontSize;
                                    pointer.Paragraph.FontFamily = _mTodoBox.FontFamily;
                                    pointer.Paragraph.FontWeight = _mTodoBox.FontWeight;
                                }
                            }
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        // An untagged line matching the new-activity pattern is promoted:
                        // enlarged, split after the run, then tagged with a new InfoActivity named
                        // by the run's full text.
                        ArrangeActivityRunElement(ref run);
                        e.Handled = true;
                        AddInfoTag(ref run);
                    }
                    break;
            }
        }

        private void ArrangeActivityRunElement(ref Run run)
        {
            // We add a info tag, format this line to large font, then send the caret to the next line.
            lock (_locker)
            {
                var newTextElem = new TextRange(run.ElementStart, run.ElementEnd);
                newTextElem.ApplyPropertyValue(Inline.FontSizeProperty, 16.0);
                _mTodoBox.CaretPosition = run.ElementEnd.InsertParagraphBreak();
            }
        }


        public void AddInfoTag(ref Run run)
        {
            // Tags the run with a fresh Guid, using its current text as the activity name.
            SetActivityTagAndHandler(ref run, new InfoActivity { ActivityName = run.Text, UID = Guid.NewGuid() }, _mTodoBox.Document);
        }
        
        /// <summary>
        /// Tests in fixed order, new activity, then maybe activity, then pomo completion, so text
        /// matching several patterns takes the first; only the new-activity case sets activity.
        /// </summary>
        public static int CheckSyntaxToEvent(ref Run run, out string activity)
        {
            var text = run.Text;
            activity = null;
            var match = ValidateNewActivity.Match(text);
            if (match.Success)
            {
                activity = match.Groups[1].ToString();
                return DetectNewActivity;
            }

            if (ValidateNewMaybeActivity.Match(text).Success)
            {
                return DetectMaybeActivity;
            }

            return ValidatePomoCompletion.Match(text).Success ? DetectTask : DetectNothing;
        }


        public ObservableCollection<PomoActivity> GetListFromData()
        {
            return _mData.GetSelectedForEditionActivity();
        }

        public void UpdateViewFromData()
        {
            lock (_locker)
            {
                UpdateViewFromDataList(GetListFromData());
                _mTreeView.ItemsSource = _mData.ActivityList();
                // The same list comes back, so the tree is redrawn to show changed items.
                _mTreeView.Items.Refresh();
            }
        }

        public void UpdateViewFromDataList(ObservableCollection<PomoActivity> list)
        {
            lock (_locker)
            {
                if (_mData == null)
                    return;

                // A 10000-unit page width keeps lines from wrapping; the caret and mouse lookups
                // work from visual line starts, so a wrapped paragraph would put line starts in
                // the middle of a run.
                var doc = new FlowDocument { PageWidth = 10000 };

                foreach (var activity in list)
                {
                    // Untracked activities stay in the list and in CurrViewSource but get no
                    // paragraphs.
                    if (!activity.Tracked)
                        continue;

                    PrintTaskTodo(ref doc, activity);
                }

                doc.LineHeight = 5;
                GetTodoDocument = doc;

                CurrViewSource = list;
                ScrollDump();
            }
        }

        public static void SetActivityTagAndHandler(ref Run r, InfoActivity infotodo, FlowDocument doc)
        {
            r.Tag = infotodo;
        }

        public static void SetTaskTagAndHandler(ref Run r, InfoTask task, FlowDocument doc)
        {
            r.Tag = task;
        }

        public Run CreateActivityRunElement(ref PomoActivity activity, FlowDocument doc)
        {
            var run = new Run(activity.ActivityName);
            SetActivityTagAndHandler(ref run, InfoActivity.CreateTag(ref activity), doc);
            return run;
        }

        public Run CreateTaskRunElement(PomoTask task, FlowDocument doc)
        {
            string displaytext;
            // Priority is shown only when it is set and is not the default; separators and count
            // labels are resource strings.
            if(task.Priority != null && task.Priority != PomoTask.DefaultTaskPriorityString)
            {
                displaytext = task.Priority + Resources.resTodoView_cs23_ + task.TaskName + Resources.resTodoView_cs24_ + Resources.resTodoView_cs25_ + task.PomoDone + Resources.resTodoView_cs26_p_ + task.PomoLen + Resources.resTodoView_cs27_p_;
            }
            else
            {
                displaytext = task.TaskName + Resources.resTodoView_cs28_ + Resources.resTodoView_cs29_ + task.PomoDone + Resources.resTodoView_cs30_p_ + task.PomoLen + Resources.resTodoView_cs31_p_;
            }

            var outtask = new Run(displaytext);

            // Only the first character of the whole display text is tested, so with a priority
            // shown it checks the priority text rather than the task name.
            if(displaytext.ElementAt(0) == '-')
            {
                // Make it strikethru
                outtask.TextDecorations = TextDecorations.Strikethrough;
                outtask.FontStyle = FontStyles.Italic;
            }


            SetTaskTagAndHandler(ref outtask, InfoTask.CreateTag(ref task), doc);

            // Selected tasks are coloured by numeric priority here, while MouseSelectTask picks
            // the colour from the priority text.
            if (task.Selected)
                outtask.Background = ColorPriority.PriorityToColor(task.PriorityNum);

            return outtask;
        }


        public void SetupParagraphStyle(ref Paragraph para)
        {
            para.FontWeight = FontWeights.Bold;
            var margin = para.Margin;
            margin.Bottom = 0;
            margin.Top = 0;
            margin.Left = 0;
            margin.Right = 0;
            para.Margin = margin;
            para.FontSize = 16;

            var brushres = (LinearGradientBrush)_mTreeView.TryFindResource(Resources.resTodoView_cs32_BrushMsZuneBg_);
            if (brushres != null)
            {
                para.Foreground = brushres;
            }
            else
            {
                para.Foreground = Brushes.Red;
            }
        }

        public void PrintTaskTodo(ref FlowDocument doc, PomoActivity todo)
        {
            // Title
            var titletext = CreateActivityRunElement(ref todo, doc);
            var titlepara = new Paragraph();
            titlepara.Inlines.Add(titletext);
            SetupParagraphStyle(ref titlepara);

            doc.Blocks.Add(titlepara);

            // Tasks are ordered by ascending PriorityNum; LINQ orderby is stable, so tasks with
            // equal priority keep their list order.
            var listoftask = from task in todo.TaskLists.AsEnumerable() orderby task.PriorityNum select task;

            foreach (var t in listoftask)
            {
                var taskrun = CreateTaskRunElement(t, doc);
                var taskpara = new Paragraph(taskrun);
                var margin = taskpara.Margin;
                margin.Bottom = 0;
                margin.Top = 0;
                margin.Left = 0;
                taskpara.Margin = margin;
                doc.Blocks.Add(taskpara);
            }
        }

        private static void PrintList(IEnumerable<PomoActivity> list)
        {
            var cumstr = Resources.resTodoView_cs33_;
            foreach (var activity in list)
            {
                cumstr += Resources.resTodoView_cs34_Activity_ + activity.ActivityName + Resources.resTodoView_cs35_UID_ + activity.Uid + Resources.resTodoView_cs36_n_;
                foreach (var t in activity.TaskLists)
                {
                    cumstr += Resources.resTodoView_cs37_tTask_ + t.TaskName + Resources.resTodoView_cs38_UID_ + t.Uid + Resources.resTodoView_cs39_n_;
                }
                cumstr += Resources.resTodoView_cs40_n_;
            }
        }

        private static PomoTask ParseTaskRunElement(ref Run taskrun)
        {
            // The UID comes from the InfoTask tag when there is one; an untagged or otherwise
            // tagged run, such as a newly typed line, gets a fresh Guid.
            var taskuid = PomoTask.DefaultNumUid();
            var info = taskrun.Tag as InfoTask;
            var selected = false;
            if (info != null)
            {
                if (info.UID != null)
                    taskuid = info.UID;
                selected = info.Selected;
            }
            else
                taskuid = Guid.NewGuid();


            var taskname = taskrun.Text;
            var priority = PomoTask.DefaultTaskPriorityString;
            // remove any priority tags
            var prio = ValidateTaskPriority.Match(taskname);
            if (prio.Success)
            {
                priority = prio.Groups[1].ToString();
            }

            int pomodone = 0;
            int pomolen = 0;
            // Without a completion match the whole run text becomes the task name and both counts
            // stay 0; a count too large for int makes int.Parse throw.
            var parse = ValidatePomoCompletion.Match(taskname);
            if (parse.Success)
            {
                taskname = parse.Groups[1].ToString();
                pomodone = int.Parse(parse.Groups[2].ToString());
                pomolen = int.Parse(parse.Groups[3].ToString());
            }

            // CreateTime is stamped with the current time on every parse.
            return new PomoTask
            {
                TaskName = taskname,
                PomoDone = pomodone,
                PomoLen = pomolen,

                Selected = selected,
                Priority = priority,
                CreateTime = DateTime.Now,
                Uid = taskuid
            };
        }

        public void LoadXamlView(string xamldoc)
        {

        }

        public string DumpViewToXaml()
        {
            using (var memoryStream = new MemoryStream())
            {
                var textRange = new TextRange(GetTodoDocument.ContentStart, GetTodoDocument.ContentEnd);
                textRange.Save(memoryStream, DataFormats.Xaml);
                memoryStream.Position = 0;
                var sr = new StreamReader(memoryStream);
                return sr.ReadToEnd();
            }
        }

        public void UpdateDataFromView()
        {
            lock (_locker)
            {
                // Rebuilds the activity list from paragraphs: a leading run tagged InfoActivity
                // starts a new activity, and each later paragraph with a leading Run becomes one
                // of its tasks.
                var mylist = new ObservableCollection<PomoActivity>();
                // Parse for data
                var todos = GetTodoDocument;

                PomoActivity cachedTodo = null;

                // Search for TR that has [activity] tags in it
                foreach (var elem in todos.Blocks)
                {
                    var para = elem as Paragraph;
                    if (para == null)
                        continue;

                    var run = para.Inlines.FirstInline as Run;
                    if (run == null)
                        continue;
                    var info = run.Tag as InfoActivity;
                    if (info != null)
                    {
                        // The previous activity is complete once the next title appears, so it is
                        // flushed here, and the last one after the loop.
                        if (cachedTodo != null)
                        {
                            mylist.Add(cachedTodo);
                        }

                        var name = info.ActivityName;

                        // An edited title that still matches the new-activity pattern renames the
                        // activity; otherwise the name stored in the tag is kept.
                        if (ValidateNewActivity.Match(run.Text).Success)
                            name = run.Text;

                        cachedTodo = PomoActivity.ConstructTodo(name, info.UID, true);

                        continue;
                    }

                    // Is this a task?
                    var taskrun = para.Inlines.FirstInline as Run;
                    // Task lines before the first title have no owner and are dropped. Example:
                    // blocks [title A, t1, t2, title B, t3] give A with t1 and t2, and B with t3.
                    if (taskrun == null || cachedTodo == null) continue;

                    var tasktodo = ParseTaskRunElement(ref taskrun);
                    cachedTodo.AddTask(tasktodo);
                }
                if (cachedTodo != null)
                {
                    mylist.Add(cachedTodo);
                }

                PrintList(mylist);

                // The merged model is rendered back into a fresh document before it is saved.
                _mData.MergeListTrackedOnly(mylist);
                PrintList(_mData.ActivityList());

                UpdateViewFromData();
                _mData.SaveData();
            }
        }

        private void TodoTextBoxPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.RightButton != MouseButtonState.Pressed)
            {
                return;
            }

            // Passing true snaps the point to the nearest text position; only lines whose first
            // run carries an InfoTask tag react to the click.
            var position = _mTodoBox.GetPositionFromPoint(Mouse.GetPosition(_mTodoBox), true);
            InfoTask info;
            Run run;
            FromLineNumberToRunElement(position, 0, out info, out run);
            if (info == null)
            {
                return;
            }

            MouseSelectTask(run, info);
            e.Handled = true;
        }


        private void TodoTextBoxPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Every right-button release is marked handled, whatever line it falls on, so the box
            // never receives it.
            e.Handled = true;
        }

        internal void MouseSelectTask(Run run, InfoTask info)
        {
            lock (_locker)
            {
                // The tag's Selected flag is toggled first, so a later rebuild from the view reads
                // the new state from it.
                info.Selected = !info.Selected;
                // Highlight colour comes from the priority text when the run has one, otherwise
                // the syntax colour is used.
                var priorityMatch = ValidateTaskPriority.Match(run.Text);
                SolidColorBrush brush;
                if (priorityMatch.Success)
                {
                    brush = ColorPriority.PriorityToColor(priorityMatch.Groups[1].ToString());
                }
                else
                {
                    brush = ColorSyntax;
                }

                if (info.Selected)
                {
                    run.Background = brush;
                }
                else
                {
                    run.Background = Brushes.Transparent;
                }

                // When the model does not accept the flag for this UID, the whole view is parsed
                // back into the model, which picks the flag up from the tag, and the caret returns
                // to the task.
                if (!_mData.SetSelectedFlagOnTaskByUid(info.UID, info.Selected))
                {
                    UpdateDataFromView();
                    // Scroll to this UID, re-select this thingy and everything
                    ScrollToUid(info.UID);
                }
            }
        }

        /// <summary>
        /// lineOffset counts lines from the one holding location: 0 is that line, -1 the line
        /// above. Returns true only when the first element at that line start is a Run tagged with
        /// an InfoTask; run can be set even when it returns false.
        /// </summary>
        public static bool FromLineNumberToRunElement(TextPointer location, int lineOffset, out InfoTask info, out Run run)
        {
            info = null;
            run = null;
            var linestart = location.GetLineStartPosition(lineOffset);
            if (linestart != null)
            {
                var firstElement = linestart.GetAdjacentElement(LogicalDirection.Forward);
                run = firstElement as Run;
            }

            if (run == null)
            {
                return false;
            }

            if (run.Tag == null)
            {
                return false;
            }

            info = run.Tag as InfoTask;
            if (info == null)
            {
                return false;
            }
            return true;
        }

        public bool ScrollDump()
        {
            lock (_locker)
            {
                // Basically search for the activity tag
                var todos = GetTodoDocument;
                foreach (var elem in todos.Blocks)
                {
                    var para = elem as Paragraph;
                    if (para == null)
                        continue;

                    var run = para.Inlines.FirstInline as Run;
                    if (run == null)
                        continue;
                    var elemtag = run.Tag as InfoElementTag;
                }
            }
            return false;
        }

        /// <summary>
        /// Focuses the box and puts the caret at the start of the first paragraph whose leading
        /// run's tag has this UID; returns false when none matches.
        /// </summary>
        public bool ScrollToUid(Guid uid)
        {
            lock (_locker)
            {
                // Basically search for the activity tag
                var todos = GetTodoDocument;
                foreach (var elem in todos.Blocks)
                {
                    var para = elem as Paragraph;
                    if (para == null)
                        continue;

                    var run = para.Inlines.FirstInline as Run;
                    if (run == null)
                        continue;
                    var elemtag = run.Tag as InfoElementTag;
                    if (elemtag == null || elemtag.UID != uid) continue;

                    _mTodoBox.Focus();
                    _mTodoBox.CaretPosition = run.ElementStart;

                    return true;
                }
            }
            return false;
        }
    }
}
