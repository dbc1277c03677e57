/*
 * Holds the reactive state of a game board (a level descriptor and the IsPlaying and Busy flags)
 * and six board signals, each carrying its own command type. Bind creates every P<T> and
 * Signal<T>. Until Bind has run, the backing fields are null, so the plain-value wrappers and the
 * Execute methods would dereference null. Each Execute method wraps its input in a new command
 * object and pushes it through the matching signal with OnNext. FillCommands and FillProperties
 * expose the same signals and properties by name. Read and Write persist only the two flags, under
 * the keys IsPlaying and Busy.
 */
using uFrame.MVVM;
namespace MatchThree
{
	// BEGIN PARTIAL ViewModel BaseViewModel
	/// <summary>
	/// The base class used by the GameBoardBaseViewModel
	/// </summary>
	public class GameBoardBaseViewModelBase : uFrame.MVVM.ViewModel
	{
		/// <summary>
		/// Backing stores assigned only in Bind; the P&lt;T&gt; objects hold the values, and the
		/// plain properties further down read and write through them.
		/// </summary>
		private uFrame.MVVM.P<LevelBase> _LevelDescriptorProperty;
		private uFrame.MVVM.P<bool> _IsPlayingProperty;
		private uFrame.MVVM.P<bool> _BusyProperty;
		/// <summary>
		/// One signal per board command; each publishes a command object of its own type when its
		/// Execute method is called.
		/// </summary>
		private uFrame.MVVM.Signal<GB_InitCommand> _GB_Init;
		private uFrame.MVVM.Signal<GB_ClearCommand> _GB_Clear;
		private uFrame.MVVM.Signal<GB_DoHintCommand> _GB_DoHint;
		private uFrame.MVVM.Signal<GB_WinCommand> _GB_Win;
		private uFrame.MVVM.Signal<GB_LoseCommand> _GB_Lose;
		private uFrame.MVVM.Signal<GB_DoUndoCommand> _GB_DoUndo;
		/// <summary>
		/// Constructor for GameBoardBaseViewModelBase
		/// </summary>
		public GameBoardBaseViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
				base(aggregator) {
		}
		/// <summary>
		/// Virtual, so a subclass can supply another P&lt;LevelBase&gt;; whatever this returns is
		/// what LevelDescriptor reads and writes through.
		/// </summary>
		public virtual uFrame.MVVM.P<LevelBase> LevelDescriptorProperty
		{
			get
			{
				return this._LevelDescriptorProperty;
			}
			set
			{
				this._LevelDescriptorProperty = value;
			}
		}
		
		public virtual uFrame.MVVM.P<bool> IsPlayingProperty
		{
			get
			{
				return this._IsPlayingProperty;
			}
			set
			{
				this._IsPlayingProperty = value;
			}
		}
		
		public virtual uFrame.MVVM.P<bool> BusyProperty
		{
			get
			{
				return this._BusyProperty;
			}
			set
			{
				this._BusyProperty = value;
			}
		}
		
		/// <summary>
		/// Reads and writes LevelDescriptorProperty.Value, so it needs Bind to have created that
		/// property first; IsPlaying and Busy below follow the same rule.
		/// </summary>
		public virtual LevelBase LevelDescriptor
		{
			get
			{
				return this.LevelDescriptorProperty.Value;
			}
			set
			{
				this.LevelDescriptorProperty.Value = value;
			}
		}
		
		public virtual bool IsPlaying
		{
			get
			{
				return this.IsPlayingProperty.Value;
			}
			set
			{
				this.IsPlayingProperty.Value = value;
			}
		}
		
		public virtual bool Busy
		{
			get
			{
				return this.BusyProperty.Value;
			}
			set
			{
				this.BusyProperty.Value = value;
			}
		}
		
		public virtual uFrame.MVVM.Signal<GB_InitCommand> GB_Init
		{
			get
			{
				return this._GB_Init;
			}
			set
			{
				this._GB_Init = value;
			}
		}
		
		public virtual uFrame.MVVM.Signal<GB_ClearCommand> GB_Clear
		{
			get
			{
				return this._GB_Clear;
			}
			set
			{
				this._GB_Clear = value;
			}
		}
		
		public virtual uFrame.MVVM.Signal<GB_DoHintCommand> GB_DoHint
		{
			get
			{
				return this._GB_DoHint;
			}
			set
			{
				this._GB_DoHint = value;
			}
		}
		
		public virtual uFrame.MVVM.Signal<GB_WinCommand> GB_Win
		{
			get
			{
				return this._GB_Win;
			}
			set
			{
				this._GB_Win = value;
			}
		}
		
		public virtual uFrame.MVVM.Signal<GB_LoseCommand> GB_Lose
		{
			get
			{
				return this._GB_Lose;
			}
			set
			{
				this._GB_Lose = value;
			}
		}
		
		public virtual uFrame.MVVM.Signal<GB_DoUndoCommand> GB_DoUndo
		{
			get
			{
				return this._GB_DoUndo;
			}
			set
			{
				this._GB_DoUndo = value;
			}
		}

		/// <summary>
		/// base.Bind runs first, then the six signals and three properties are created with this
		/// view model as owner; the names passed to P&lt;T&gt; match the plain wrappers and the
		/// keys used in Read and Write.
		/// </summary>
		public override void Bind()
		{
			base.Bind();
			this.GB_Init = new uFrame.MVVM.Signal<GB_InitCommand>(this);
			this.GB_Clear = new uFrame.MVVM.Signal<GB_ClearCommand>(this);
			this.GB_DoHint = new uFrame.MVVM.Signal<GB_DoHintCommand>(this);
			this.GB_Win = new uFrame.MVVM.Signal<GB_WinCommand>(this);
			this.GB_Lose = new uFrame.MVVM.Signal<GB_LoseCommand>(this);
			this.GB_DoUndo = new uFrame.MVVM.Signal<GB_DoUndoCommand>(this);
			this._LevelDescriptorProperty = new uFrame.MVVM.P<LevelBase>(this, "LevelDescriptor");
			this._IsPlayingProperty = new uFrame.MVVM.P<bool>(this, "IsPlaying");
			this._BusyProperty = new uFrame.MVVM.P<bool>(this, "Busy");
		}

		/// <summary>
		/// The only board command with a payload: the save passed in becomes the command's Argument
		/// exactly as given, null included.
		/// </summary>
		public virtual void ExecuteGB_Init(GameSaveBase argument)
		{
			this.GB_Init.OnNext(new GB_InitCommand() { Argument = argument });
		}

		public virtual void ExecuteGB_Clear()
		{
			this.GB_Clear.OnNext(new GB_ClearCommand());
		}

		public virtual void ExecuteGB_DoHint()
		{
			this.GB_DoHint.OnNext(new GB_DoHintCommand());
		}

		public virtual void ExecuteGB_Win()
		{
			this.GB_Win.OnNext(new GB_WinCommand());
		}

		public virtual void ExecuteGB_Lose()
		{
			this.GB_Lose.OnNext(new GB_LoseCommand());
		}

		public virtual void ExecuteGB_DoUndo()
		{
			this.GB_DoUndo.OnNext(new GB_DoUndoCommand());
		}

		/// <summary>
		/// Restores only IsPlaying and Busy and leaves LevelDescriptor untouched; the keys must
		/// match those written in Write, and both assignments go through the wrappers, so Bind must
		/// already have run.
		/// </summary>
		public override void Read(ISerializerStream stream)
		{
			base.Read(stream);
			this.IsPlaying = stream.DeserializeBool("IsPlaying");
			this.Busy = stream.DeserializeBool("Busy");
		}

		public override void Write(ISerializerStream stream)
		{
			base.Write(stream);
			stream.SerializeBool("IsPlaying", this.IsPlaying);
			stream.SerializeBool("Busy", this.Busy);
		}

		/// <summary>
		/// Registers each signal under its command name; GB_Init is listed with GameSaveBase as its
		/// parameter type because ExecuteGB_Init takes one, while the other five use typeof(void)
		/// since their Execute methods take no argument.
		/// </summary>
		protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
		{
			base.FillCommands(list);
			list.Add(new ViewModelCommandInfo("GB_Init", this.GB_Init) { ParameterType = typeof(GameSaveBase) });
			list.Add(new ViewModelCommandInfo("GB_Clear", this.GB_Clear) { ParameterType = typeof(void) });
			list.Add(new ViewModelCommandInfo("GB_DoHint", this.GB_DoHint) { ParameterType = typeof(void) });
			list.Add(new ViewModelCommandInfo("GB_Win", this.GB_Win) { ParameterType = typeof(void) });
			list.Add(new ViewModelCommandInfo("GB_Lose", this.GB_Lose) { ParameterType = typeof(void) });
			list.Add(new ViewModelCommandInfo("GB_DoUndo", this.GB_DoUndo) { ParameterType = typeof(void) });
		}
		
		/// <summary>
		/// Lists the three property objects created in Bind, so it relies on Bind having run before
		/// it is called.
		/// </summary>
		protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
			list.Add(new ViewModelPropertyInfo(this._LevelDescriptorProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._IsPlayingProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._BusyProperty, false, false, false, false));
		}
	}
	// END PARTIAL ViewModel BaseViewModel
	public class GameBoardBaseViewModel : GameBoardBaseViewModelBase
	{
		/// <summary>
		/// Adds no members of its own; it is the type that GameRootViewBaseBase requires when it
		/// resolves Board.
		/// </summary>
		public GameBoardBaseViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
				base(aggregator) {
		}
	}
}
