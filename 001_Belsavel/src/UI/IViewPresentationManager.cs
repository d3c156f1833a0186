using System;

namespace Belsavel.UI
{
	public interface IViewPresentationManager
	{
		/// <summary>
		/// Push the specified action and type of view presentation. If the type is
		/// <see cref="Belsavel.UI.ViewPresentation.Immediate"/>, the action will be processed at the
		/// next frame rendering call. Otherwise, the action will be queue up and executed only when
		/// no other queue action is handled.
		/// </summary>
		/// <param name="action">Action.</param>
		/// <param name="type">Type.</param>
		void Push(IPresentationAction action, ViewPresentation type);

		/// <summary>
		/// Remove the specified action if it exists in the queue.
		/// </summary>
		/// <param name="action">Action.</param>
		IPresentationAction Remove(IPresentationAction action);

		/// <summary>
		/// Find the specified presentation action for the passed in type of view presentation.
		/// </summary>
		/// <returns>The find.</returns>
		/// <param name="action">Action.</param>
		/// <param name="type">Type.</param>
		IPresentationAction Find(IPresentationAction action, ViewPresentation type);
	}
}
