/*
 * Delegate that reports progress for an id and takes a bool result callback.
 */
using System;

namespace GooglePlayGames
{
	internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
