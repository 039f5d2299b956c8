using UnityEngine.EventSystems;
using Xunit;
using Diva.Interface;
using Example;

namespace Tests
{
    /// <summary>
    /// Raising a click for a volume channel.
    /// </summary>
    public class ChannelClickTests
    {
        [Fact]
        public void AClickRaisesTheEmittersChannel()
        {
            Scene.Build(out ChannelClickEventEmitter[] emitters);
            uint? clicked = null;
            emitters[2].OnPointerClickEvent += (event_data, channel) => clicked = channel;

            emitters[2].OnPointerDown(new PointerEventData());
            emitters[2].OnPointerUp(new PointerEventData());

            Assert.Equal(2u, clicked);
        }
    }
}
