namespace SOLNOVO
{
	/// <summary>
	/// 名前と更新・変更フラグを持つグループ項目.
	/// </summary>
	public class GroupItem
	{
		private string _name;
		/// <summary>
		/// Both flags start false and change only through their setters; neither one affects the
		/// other.
		/// </summary>
		private bool _updated;
		private bool _changed;

		/// <summary>
		/// Name の値で GroupItem を初期化する.
		/// </summary>
		/// <param name="name">作成する GroupItem の Name</param>
		public GroupItem(string name)
		{
			// Kept as given, even null; with no setter, Name and ToString return this same value
			// for the object's whole lifetime.
			this._name = name;
		}

		/// <summary>
		/// 管理中の名前.
		/// </summary>
		public string Name { get { return this._name; } }

		/// <summary>
		/// 更新フラグを読み書きする.
		/// </summary>
		public bool Updated {
			get { return this._updated; }
			set { this._updated = value; }
		}

		/// <summary>
		/// 変更フラグを読み書きする.
		/// </summary>
		public bool Changed {
			get { return this._changed; }
			set { this._changed = value; }
		}

		// 以下は public メソッドの定義

		/// <summary>
		/// 管理しているオブジェクトの文字列表現を返す.
		/// </summary>
		/// <returns>管理している文字列</returns>
		public override string ToString() { return this._name; }

	}
}
