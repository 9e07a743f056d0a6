using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Valvilio.Tests
{
	/// <summary>A small SOAP service on 127.0.0.1 that plays an outside service for a test: answers each request with Reply, keeps the last request.</summary>
	public sealed class SoapResponder : IDisposable
	{
		private readonly HttpListener listener = new HttpListener();

		/// <summary>Listens at the address (ending in "/"); with none, on a free port.</summary>
		public SoapResponder(string address = null)
		{
			if (address == null)
			{
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
				probe.Stop();
			}
			Address = address;
			listener.Prefixes.Add(address);
			listener.Start();
			new Thread(Respond) { IsBackground = true }.Start();
		}

		public string Address { get; }

		public string Reply { get; set; }

		public string Request { get; private set; }

		public void Dispose()
		{
			listener.Close();
		}

		private void Respond()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				using (var reader = new StreamReader(context.Request.InputStream))
				{
					Request = reader.ReadToEnd();
				}
				var bytes = Encoding.UTF8.GetBytes(Reply);
				context.Response.ContentType = "text/xml; charset=utf-8";
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}
	}
}
