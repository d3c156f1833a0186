using System;
using Belsavel.Core;

namespace Belsavel.OrderEntityComponentSystem
{
	/// <summary>
	/// Strongly typed. Use this when you want a guarantee that your component is using the correct data source.
	/// </summary>
	public abstract class S8Component<T> : IConfigurable<Object>, IS8Component where T : new()
	{
		protected S8Component()
		{
		}
		
		protected T DataSource
		{
			get
			{
				// A null source is replaced on first read by a new T. This applies only to
				// reference types, since a value type is never null.
				if (_dataSource == null) _dataSource = new T();
				return _dataSource;
			}
			set { _dataSource = value; }
		}
		
		private T _dataSource = default(T);
		
		/// <summary>
		/// This member should only be used by a S8Entity (from within Configure()).
		/// </summary>
		public void Configure(Object dataSourceContainer)
		{
			var container = dataSourceContainer as IContainer<T>;
			// A container that is not an IContainer<T> is ignored, and the current source is kept.
			if( container == null ) return;
			var actualDataSource = container.GetContainedObject();
			this.SetDataSource(actualDataSource);
		}
		
		protected virtual void SetDataSource(T dataSource)
		{
			this._dataSource = dataSource;
		}
	}
}
