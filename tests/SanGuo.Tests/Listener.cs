using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

namespace SanGuo.Tests
{
    /// <summary>
    /// Hears the given notification ids through the facade, as a window does, from the moment it is made,
    /// and keeps what it heard in order.
    /// </summary>
    class Listener : Mediator
    {
        static int sCount;
        readonly IList<int> mIds;
        public readonly List<INotification> Heard = new List<INotification>();

        public Listener(string name, IList<int> ids) : base(name + ".Listener" + ++sCount)
        {
            mIds = ids;
            Facade.Instance.RegisterMediator(this);
        }

        public Listener(string name, params int[] ids) : this(name, (IList<int>)ids) { }

        public override IList<int> ListNotificationInterests() { return mIds; }
        public override void HandleNotification(INotification notification) { Heard.Add(notification); }
        public bool Has(int id) { return Heard.Exists(n => n.ID == id); }
        public List<object> Bodies(int id) { return Heard.FindAll(n => n.ID == id).ConvertAll(n => n.Body); }
        public void Remove() { Facade.Instance.RemoveMediator(MediatorName); }
    }
}
