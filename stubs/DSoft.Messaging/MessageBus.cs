// Replacement for DSoft.Messaging (not served here): an in-process message bus; a posted event goes to the handlers registered for its id.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DSoft.Messaging
{
	/// <summary>An event on the bus: its id, who sent it and what it carries.</summary>
	public abstract class MessageBusEvent
	{
		public abstract string EventId { get; }

		public object Sender { get; set; }

		public object[] Data { get; set; }
	}

	/// <summary>The event the bus builds for a post by id alone.</summary>
	public class CoreMessageBusEvent : MessageBusEvent
	{
		readonly string eventId;

		public CoreMessageBusEvent(string eventId)
		{
			this.eventId = eventId;
		}

		public override string EventId => eventId;
	}

	/// <summary>A subscription: the event id it listens to and what it does.</summary>
	public class MessageBusEventHandler
	{
		public string EventId { get; set; }

		public Action<object, MessageBusEvent> EventAction { get; set; }
	}

	public class MessageBus
	{
		static readonly Lazy<MessageBus> instance = new Lazy<MessageBus>(() => new MessageBus());

		readonly List<MessageBusEventHandler> handlers = new List<MessageBusEventHandler>();

		public static MessageBus Default => instance.Value;

		/// <summary>Adds the handler once; registering it again changes nothing.</summary>
		public void Register(MessageBusEventHandler handler)
		{
			if (handler == null)
				return;
			lock (handlers)
			{
				if (!handlers.Contains(handler))
					handlers.Add(handler);
			}
		}

		public void DeRegister(MessageBusEventHandler handler)
		{
			if (handler == null)
				return;
			lock (handlers)
				handlers.Remove(handler);
		}

		/// <summary>Removes every handler registered for the event id.</summary>
		public void Clear(string eventId)
		{
			lock (handlers)
				handlers.RemoveAll(h => h.EventId == eventId);
		}

		/// <summary>Runs, on the posting thread, the action of each handler registered for the event id.</summary>
		public void Post(string eventId)
		{
			var evnt = new CoreMessageBusEvent(eventId);
			MessageBusEventHandler[] targets;
			lock (handlers)
				targets = handlers.Where(h => h.EventId == eventId).ToArray();
			foreach (var handler in targets)
				handler.EventAction?.Invoke(evnt.Sender, evnt);
		}
	}
}
