/*
 * Holds event-argument classes for asynchronous web-service calls, one class per operation, each
 * derived from AsyncCompletedEventArgs. Each class is built with the call's raw result array plus
 * the error, the cancel flag and the user state. It exposes that array through typed properties:
 * Result at index 0, strFlag at index 1 and strReturnMsg at index 2. Every getter first calls
 * RaiseExceptionIfNecessary, so reading from a failed or cancelled call throws instead of
 * returning data. The type of Result depends on the operation: string for the _xml variants,
 * DataTable for the two plain list reads, int for the two plain adds and bool for the rest.
 */
namespace SeldaNor.ElneVo
{
	using System.Diagnostics;
	using System.Web.Services;
	using System;
	using System.Web;
	using System.Data;


	/// <summary>
	/// Results of ZJGetEnterWorkTimeList_xml. Result is the value in slot 0 cast to string, with
	/// the flag and message strings beside it.
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	public class ZJGetEnterWorkTimeList_xmlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		
		/// <summary>
		/// Raw values from the call, in reply order. Each property reads one fixed slot, so this
		/// order must match the order in which the service returns them.
		/// </summary>
		private object[] results;
		
		/// <summary>
		/// The constructor is internal, so only code in this assembly can create the class. The
		/// error, cancel flag and user state go to the base class.
		/// </summary>
		internal ZJGetEnterWorkTimeList_xmlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState)
		{
			this.results = results;
		}
		
		public string Result
		{
			get
			{
				// Throws TargetInvocationException wrapping Error if the call failed, or
				// InvalidOperationException if it was cancelled.
				this.RaiseExceptionIfNecessary();
				// A null slot gives null, but a slot holding anything other than a string throws
				// InvalidCastException.
				return ((string)(this.results[0]));
			}
		}
		
		/// <summary>
		/// strFlag is guarded as well, so not even the flag can be read from a failed call.
		/// </summary>
		public string strFlag
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[1]));
			}
		}
		
		/// <summary>
		/// The array must hold at least three items, or this getter throws
		/// IndexOutOfRangeException.
		/// </summary>
		public string strReturnMsg
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[2]));
			}
		}
	}



	/// <summary>
	/// Results of ZJAddEnterWorkTimeList, where Result is an int read from slot 0.
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	public class ZJAddEnterWorkTimeListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		
		private object[] results;
		
		internal ZJAddEnterWorkTimeListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState)
		{
			this.results = results;
		}
		
		/// <summary>
		/// This unboxes to int, so a null in slot 0 throws NullReferenceException instead of giving
		/// 0.
		/// </summary>
		public int Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((int)(this.results[0]));
			}
		}
		
		public string strFlag
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[1]));
			}
		}
		
		public string strReturnMsg
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[2]));
			}
		}
	}

	/// <summary>
	/// Results of ZJUpdateEnterWorkTimeList, where Result is a bool.
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	public class ZJUpdateEnterWorkTimeListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		
		private object[] results;
		
		internal ZJUpdateEnterWorkTimeListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState)
		{
			this.results = results;
		}
		
		/// <summary>
		/// As with the int case, unboxing a null slot throws instead of giving false.
		/// </summary>
		public bool Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((bool)(this.results[0]));
			}
		}
		
		public string strFlag
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[1]));
			}
		}
		
		public string strReturnMsg
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[2]));
			}
		}
	}

	/// <summary>
	/// Results of ZJDeleteEnterWorkTimeList, with the same layout as the update class: a bool
	/// Result followed by the two strings.
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	public class ZJDeleteEnterWorkTimeListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		
		private object[] results;
		
		internal ZJDeleteEnterWorkTimeListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState)
		{
			this.results = results;
		}
		
		public bool Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((bool)(this.results[0]));
			}
		}
		
		public string strFlag
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[1]));
			}
		}
		
		public string strReturnMsg
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[2]));
			}
		}
	}
	/// <summary>
	/// Results of ZJGetBlackNumberList. Result is the DataTable object held in slot 0, so any
	/// change a reader makes to it affects the table stored here.
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	public class ZJGetBlackNumberListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		
		private object[] results;
		
		internal ZJGetBlackNumberListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState)
		{
			this.results = results;
		}
		
		public System.Data.DataTable Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((System.Data.DataTable)(this.results[0]));
			}
		}
		
		public string strFlag
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[1]));
			}
		}
		
		public string strReturnMsg
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[2]));
			}
		}
	}

	/// <summary>
	/// Results of ZJGetBlackNumberList_xml, the string counterpart of the DataTable list above.
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	public class ZJGetBlackNumberList_xmlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		
		private object[] results;
		
		internal ZJGetBlackNumberList_xmlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState)
		{
			this.results = results;
		}
		
		public string Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[0]));
			}
		}
		
		public string strFlag
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[1]));
			}
		}
		
		public string strReturnMsg
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[2]));
			}
		}
	}

	/// <summary>
	/// Results of ZJAddBlackNumber. Unlike the two int-returning adds, Result here is a bool.
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	public class ZJAddBlackNumberCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		
		private object[] results;
		
		internal ZJAddBlackNumberCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState)
		{
			this.results = results;
		}
		
		public bool Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((bool)(this.results[0]));
			}
		}
		
		public string strFlag
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[1]));
			}
		}
		
		public string strReturnMsg
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[2]));
			}
		}
	}

	/// <summary>
	/// Results of ZJDeleteBlackNumber, where Result is a bool.
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	public class ZJDeleteBlackNumberCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		
		private object[] results;
		
		internal ZJDeleteBlackNumberCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState)
		{
			this.results = results;
		}
		
		public bool Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((bool)(this.results[0]));
			}
		}
		
		public string strFlag
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[1]));
			}
		}
		
		public string strReturnMsg
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[2]));
			}
		}
	}
	/// <summary>
	/// Results of ZJGetEnterWorkerGroupList, where Result is the DataTable in slot 0.
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	public class ZJGetEnterWorkerGroupListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		
		private object[] results;
		
		internal ZJGetEnterWorkerGroupListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState)
		{
			this.results = results;
		}
		
		public System.Data.DataTable Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((System.Data.DataTable)(this.results[0]));
			}
		}
		
		public string strFlag
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[1]));
			}
		}
		
		public string strReturnMsg
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[2]));
			}
		}
	}

	/// <summary>
	/// Results of ZJGetEnterWorkerGroupList_xml, the string form of the worker group list.
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	public class ZJGetEnterWorkerGroupList_xmlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		
		private object[] results;
		
		internal ZJGetEnterWorkerGroupList_xmlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState)
		{
			this.results = results;
		}
		
		public string Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[0]));
			}
		}
		
		public string strFlag
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[1]));
			}
		}
		
		public string strReturnMsg
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[2]));
			}
		}
	}

	/// <summary>
	/// Results of ZJAddEnterWorkerGroup. Result is an int, the same as for the work time add.
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	public class ZJAddEnterWorkerGroupCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		
		private object[] results;
		
		internal ZJAddEnterWorkerGroupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState)
		{
			this.results = results;
		}
		
		public int Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((int)(this.results[0]));
			}
		}
		
		public string strFlag
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[1]));
			}
		}
		
		public string strReturnMsg
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[2]));
			}
		}
	}
}
