/*
 * Holds one skill's reactive state (Id, Price, IsUsing, Usable) and a single signal,
 * GameRoot_SkillUse. Bind creates all four P<T> objects and the signal. The plain properties read
 * and write through those objects, so Bind must have run first. Read and Write persist all four
 * values under their property names, and FillCommands and FillProperties list the signal and the
 * properties by name.
 */
using uFrame.MVVM;
namespace MatchThree
{
	// BEGIN PARTIAL ViewModel BaseViewModel
	/// <summary>
	/// The base class used by the SkillBaseViewModel
	/// </summary>
	public class SkillBaseViewModelBase : uFrame.MVVM.ViewModel
	{
		/// <summary>
		/// Null until Bind assigns them; each P&lt;T&gt; is named after the plain property that
		/// wraps it.
		/// </summary>
		private uFrame.MVVM.P<int> _IdProperty;
		private uFrame.MVVM.P<int> _PriceProperty;
		private uFrame.MVVM.P<bool> _IsUsingProperty;
		private uFrame.MVVM.P<bool> _UsableProperty;
		/// <summary>
		/// The skill's only command; it carries no payload.
		/// </summary>
		private uFrame.MVVM.Signal<GameRoot_SkillUseCommand> _GameRoot_SkillUse;
		/// <summary>
		/// Constructor for SkillBaseViewModelBase
		/// </summary>
		public SkillBaseViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
				base(aggregator) {
		}
		public virtual uFrame.MVVM.P<int> IdProperty
		{
			get
			{
				return this._IdProperty;
			}
			set
			{
				this._IdProperty = value;
			}
		}
		
		public virtual uFrame.MVVM.P<int> PriceProperty
		{
			get
			{
				return this._PriceProperty;
			}
			set
			{
				this._PriceProperty = value;
			}
		}
		
		public virtual uFrame.MVVM.P<bool> IsUsingProperty
		{
			get
			{
				return this._IsUsingProperty;
			}
			set
			{
				this._IsUsingProperty = value;
			}
		}
		
		public virtual uFrame.MVVM.P<bool> UsableProperty
		{
			get
			{
				return this._UsableProperty;
			}
			set
			{
				this._UsableProperty = value;
			}
		}
		
		/// <summary>
		/// Reads and writes IdProperty.Value; Price, IsUsing and Usable follow the same rule.
		/// </summary>
		public virtual int Id
		{
			get
			{
				return this.IdProperty.Value;
			}
			set
			{
				this.IdProperty.Value = value;
			}
		}
		
		public virtual int Price
		{
			get
			{
				return this.PriceProperty.Value;
			}
			set
			{
				this.PriceProperty.Value = value;
			}
		}
		
		public virtual bool IsUsing
		{
			get
			{
				return this.IsUsingProperty.Value;
			}
			set
			{
				this.IsUsingProperty.Value = value;
			}
		}
		
		public virtual bool Usable
		{
			get
			{
				return this.UsableProperty.Value;
			}
			set
			{
				this.UsableProperty.Value = value;
			}
		}
		
		public virtual uFrame.MVVM.Signal<GameRoot_SkillUseCommand> GameRoot_SkillUse
		{
			get
			{
				return this._GameRoot_SkillUse;
			}
			set
			{
				this._GameRoot_SkillUse = value;
			}
		}

		/// <summary>
		/// base.Bind runs first, then the signal and the four properties are created; the names
		/// given to P&lt;T&gt; match the keys used in Read and Write.
		/// </summary>
		public override void Bind()

		{
			base.Bind();
			this.GameRoot_SkillUse = new uFrame.MVVM.Signal<GameRoot_SkillUseCommand>(this);
			this._IdProperty = new uFrame.MVVM.P<int>(this, "Id");
			this._PriceProperty = new uFrame.MVVM.P<int>(this, "Price");
			this._IsUsingProperty = new uFrame.MVVM.P<bool>(this, "IsUsing");
			this._UsableProperty = new uFrame.MVVM.P<bool>(this, "Usable");
		}

		/// <summary>
		/// Publishes a new command without setting Sender, unlike the SkillBaseViewBase overloads,
		/// which set it to this view model.
		/// </summary>
		public virtual void ExecuteGameRoot_SkillUse()
		{
			this.GameRoot_SkillUse.OnNext(new GameRoot_SkillUseCommand());
		}

		/// <summary>
		/// Reads the four values back by key, so the keys must match Write exactly; each value goes
		/// through its wrapper, so Bind must already have created the properties.
		/// </summary>
		public override void Read(ISerializerStream stream)
		{
			base.Read(stream);
			this.Id = stream.DeserializeInt("Id");
			this.Price = stream.DeserializeInt("Price");
			this.IsUsing = stream.DeserializeBool("IsUsing");
			this.Usable = stream.DeserializeBool("Usable");
		}

		public override void Write(ISerializerStream stream)
		{
			base.Write(stream);
			stream.SerializeInt("Id", this.Id);
			stream.SerializeInt("Price", this.Price);
			stream.SerializeBool("IsUsing", this.IsUsing);
			stream.SerializeBool("Usable", this.Usable);
		}

		/// <summary>
		/// typeof(void) marks GameRoot_SkillUse as taking no argument, matching
		/// ExecuteGameRoot_SkillUse.
		/// </summary>
		protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
		{
			base.FillCommands(list);
			list.Add(new ViewModelCommandInfo("GameRoot_SkillUse", this.GameRoot_SkillUse) { ParameterType = typeof(void) });
		}
		
		protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
			list.Add(new ViewModelPropertyInfo(this._IdProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._PriceProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._IsUsingProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._UsableProperty, false, false, false, false));
		}
	}
	// END PARTIAL ViewModel BaseViewModel
	public class SkillBaseViewModel : SkillBaseViewModelBase
	{
		/// <summary>
		/// Concrete type that the skill views and GameRoot_UseSkill refer to; it adds nothing to
		/// the base.
		/// </summary>
		public SkillBaseViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
				base(aggregator) {
		}
	}
}
