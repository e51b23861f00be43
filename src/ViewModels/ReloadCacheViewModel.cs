/*
 * Drives a window that reloads the shared data cache and shows per-item progress. Load clears the
 * list, routes cache loading events to Log, and starts DataCache.Load. A Start event appends a row
 * to Data; later events with the same Id update that row's flags, status mark and message. Rows
 * are matched only by Id, so events for an Id that never started change nothing.
 */
using CM.Data;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Windows;

namespace CM.ViewModels
{
    public class ReloadCacheViewModel : NotificationObject
    {
        #region 绑定树
        public DelegateCommand RunCommand { get; private set; }
        public DelegateCommand<System.Windows.Window> CloseCommand { get; private set; }

        private System.Collections.ObjectModel.ObservableCollection<EventItem> _data = new System.Collections.ObjectModel.ObservableCollection<EventItem>();


        #endregion
        public ReloadCacheViewModel()
        {
            RunCommand = new DelegateCommand(Load);
            CloseCommand = new DelegateCommand<Window>(Close);
        }

        public System.Collections.ObjectModel.ObservableCollection<EventItem> Data { get => _data; set { _data = value; RaisePropertyChanged("Data"); } }

        public void Load()
        {
            // Rows from a previous run are dropped before reloading.
            Data.Clear();
            // The handler is assigned on every run, so it replaces any earlier one.
            DataCache.LogHandler = Log;
            DataCache.Load();
            RaisePropertyChanged("Data");
        }

        public void Close(Window win)
        {
            win.Close();
        }

        private void Log(LoadingEvent e)
        {
            if (e.Type == LoadingEvent.LoadingEventType.Start)
            {
                // New rows are added through the application dispatcher, because a collection
                // bound to WPF views must be changed on the UI thread. Updates to existing rows
                // change item properties only.
                System.Windows.Application.Current.Dispatcher.Invoke(() =>
                {
                    Data.Add(new EventItem() { Id = e.Id, Status = ">>" });
                });
            }
            else
            {
                // Only the first row with a matching Id is updated; the break stops at it.
                foreach (var i in Data)
                {
                    if (i.Id == e.Id)
                    {
                        if (e.Type == LoadingEvent.LoadingEventType.Success)
                        {
                            i.IsSuccess = true;
                            i.Status = "✔";
                        }
                        else if (e.Type == LoadingEvent.LoadingEventType.Failed)
                        {
                            i.IsFailed = true;
                            i.Status = "✘";
                            i.Message = e.Message;
                        }
                        else if (e.Type == LoadingEvent.LoadingEventType.Finish)
                        {
                            // Finish sets only the flag and leaves the ✔ or ✘ status from the
                            // earlier event unchanged.
                            i.IsFinish = true;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// One row per cache item; the nullable flags stay null until the matching event arrives.
        /// </summary>
        public class EventItem : NotificationObject
        {


            #region 绑定树      

            private string _id;
            public string Id { get => _id; set { _id = value; RaisePropertyChanged("Id"); } }
            private string _status;
            public string Status { get => _status; set { _status = value; RaisePropertyChanged("Status"); } }
            private bool? _isSuccess;
            public bool? IsSuccess { get => _isSuccess; set { _isSuccess = value; RaisePropertyChanged("IsSuccess"); } }
            private bool? _isFailed;
            public bool? IsFailed { get => _isFailed; set { _isFailed = value; RaisePropertyChanged("IsFailed"); } }
            private bool? _isFinish;
            public bool? IsFinish { get => _isFinish; set { _isFinish = value; RaisePropertyChanged("IsFinish"); } }

            private string _message;
            public string Message { get => _message; set { _message = value; RaisePropertyChanged("Message"); } }

            #endregion

        }
    }
}
