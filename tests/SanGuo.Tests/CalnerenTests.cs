/*
 * Exercises the facade's dispatch and registries: a mediator gets only the notification ids it
 * lists and stops after removal, a proxy is retrieved and removed by its class name, and a command
 * type runs on its id until it is removed.
 */
using System.Collections.Generic;
using CALNEREN.Custom;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using Xunit;

namespace SanGuo.Tests
{
    // The CALNEREN framework through CustomFacade, as GameEntry creates it.
    [Collection("EngineLoop")]
    public class CalnerenTests
    {
        private class Listener : Mediator
        {
            public readonly List<int> Heard = new List<int>();
            public Listener() : base("CalnerenTests.Listener") { }
            /// <summary>
            /// Only these two ids reach HandleNotification; the 990003 sent in the test is not
            /// among them.
            /// </summary>
            public override IList<int> ListNotificationInterests() { return new List<int> { 990001, 990002 }; }
            public override void HandleNotification(INotification notification) { Heard.Add(notification.ID); }
        }

        // Registered without a name, as most proxies are; found by its class name.
        private class CalnerenTestsStore : Proxy { }

        private class AddBody : ICommand
        {
            /// <summary>
            /// Static, so the total survives whichever AddBody instances the facade makes from the
            /// registered type.
            /// </summary>
            public static int Sum;
            /// <summary>
            /// The body is unboxed as an int, so a body of another type would throw an
            /// InvalidCastException.
            /// </summary>
            public void Execute(INotification notification) { Sum += (int)notification.Body; }
        }

        [Fact]
        public void MediatorHearsOnlyItsInterestsUntilRemoved_ProxyFoundByClassName()
        {
            IFacade facade = CustomFacade.Instance;
            Listener listener = new Listener();
            facade.RegisterMediator(listener);
            facade.SendNotification(990001);
            facade.SendNotification(990003);
            facade.SendNotification(990002, "body");
            Assert.Same(listener, facade.RemoveMediator(listener.MediatorName));
            // This send comes after removal, and the expected list below shows it was not heard.
            facade.SendNotification(990001);
            Assert.Equal(new[] { 990001, 990002 }, listener.Heard);

            CalnerenTestsStore store = new CalnerenTestsStore();
            facade.RegisterProxy(store);
            Assert.Same(store, facade.RetrieveProxy("CalnerenTestsStore"));
            Assert.Same(store, facade.RemoveProxy("CalnerenTestsStore"));
            Assert.Null(facade.RetrieveProxy("CalnerenTestsStore"));
        }

        [Fact]
        public void CommandRunsForItsIdUntilRemoved()
        {
            IFacade facade = CustomFacade.Instance;
            facade.RegisterCommand(990004, typeof(AddBody));
            facade.SendNotification(990004, 2);
            facade.SendNotification(990005, 3);
            facade.RemoveCommand(990004);
            facade.SendNotification(990004, 5);
            // Only the 2 counts: 990005 has no command, and the 5 is sent after RemoveCommand.
            Assert.Equal(2, AddBody.Sum);
        }
    }
}
