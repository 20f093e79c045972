/*
 * Runs one report task on a background thread and lets the caller poll or abort it. The object
 * given to the constructor is passed on to the chosen task, and ExcelFileScan casts it to
 * ReportManager. Call InitializeThread before polling, because IsScanComplete reports true when no
 * thread exists.
 */
using System;
using System.Linq;
using System.Threading;

namespace VisualStudio2010CVeOnDemand
{
	class WorkerThread
	{
		private Thread m_threadTask;
		private ThreadStart m_threadTaskDelegate;

		private delegate void ParametersUpdateDelegate(string m_strMessage, double dProgress);
		private ParametersUpdateDelegate m_delParameterUpdate;

		private string m_strErrorMessage = string.Empty;
		private string m_strProgressLabel = String.Empty;
		private double m_dProgressNumeric;
		private Object m_hObj;

		public WorkerThread(Object hObj)
		{
			m_hObj = hObj;
			m_delParameterUpdate = new ParametersUpdateDelegate(UpdateProgressParameters);
		}

		public void UpdateProgressParameters(string strMessage, double dProgress)
		{
		}

		/// <summary>
		/// Picks the task, then starts it as a background thread so it does not keep the process
		/// alive. Errors from creating or starting the thread are stored and make the method return
		/// false.
		/// </summary>
		public bool InitializeThread(SelectThreadTask task)
		{
			try
			{
				switch (task)
				{
					case SelectThreadTask.ENCRYPTED_FILE_SCAN:
						m_threadTaskDelegate = EncryptedFileScan;
						break;
					case SelectThreadTask.EXCEL_FILE_SCAN:
						m_threadTaskDelegate = ExcelFileScan;
						break;
				}
				m_threadTask = new Thread(m_threadTaskDelegate);
				m_threadTask.IsBackground = true;
				m_threadTask.Start();
			}
			catch (Exception e)
			{
				m_strErrorMessage = e.Message;
				return false;
			}
			return true;
		}

		private void EncryptedFileScan()
		{
			return;
		}

		/// <summary>
		/// Brings old reports under the report root into the current folder layout. Each step
		/// needs the one before it, so the scan stops at the first that fails.
		/// </summary>
		private void ExcelFileScan()
		{
			ReportManager rptManager = (ReportManager)m_hObj;
			if (rptManager.ImportOldReports() && rptManager.ParseOldCustomerReports() &&
				rptManager.MakeDeviceIDDirectories() && rptManager.MakeMoldPartNameIDDirectories())
			{
				rptManager.WriteNewReports();
			}
		}

		/// <summary>
		/// Aborts the thread and then waits for it to end. With no thread it just returns true.
		/// </summary>
		public bool CancelScan()
		{
			try
			{
				if (m_threadTask != null)
				{
					m_threadTask.Abort();
					m_threadTask.Join();
				}
				return true;
			}
			catch (Exception e)
			{
				m_strErrorMessage = e.Message;
				return false;
			}
		}

		/// <summary>
		/// True when no thread was ever started or the started thread has finished.
		/// </summary>
		public bool IsScanComplete()
		{
			if (m_threadTask == null)
				return true;

			return m_threadTask.IsAlive ? false : true;
		}
	} // end class
} // end namespace
