/*
 * Contract for an HTTP helper that downloads files and runs requests returning Data<T>. Replay
 * also takes a count, an expected status and an optional timeout. Errors and requests are reported
 * through events.
 */
using SupportLib.Models;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace SupportLib.Services
{
	public interface IWeb
	{
		event EventHandler<Exception> OnError;
		Task<bool> DownloadFile(string url, string fileName);

		event EventHandler<Request> Requested;

		void Dispose();

		Task<Data<T>> Execute<T>(string url, CancellationToken cancellationToken, bool clearData = true);
		Task<Data<T>> Replay<T>(string url, CancellationToken cancellationToken, int count = 1, int okStatus = 200, TimeSpan? timeout = null) where T : class;
	}
}
