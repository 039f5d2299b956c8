/*
 * Calls an emitter's pointer-down and pointer-up handlers directly and records which event it
 * raises. A quick press is expected to report the emitter's channel as a click. A press held for
 * 1.1 seconds is expected to report the channel as a save and raise no click.
 */
using System.Threading;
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
            // The handler keeps the channel argument, so if it is still null afterwards, no click
            // was raised.
            emitters[2].OnPointerClickEvent += (event_data, channel) => clicked = channel;

            emitters[2].OnPointerDown(new PointerEventData());
            emitters[2].OnPointerUp(new PointerEventData());

            // The emitter at index 2 is expected to carry channel 2, so array index and channel
            // match.
            Assert.Equal(2u, clicked);
        }

        [Fact]
        public void ALongHoldSavesTheChannelAndRaisesNoClick()
        {
            Scene.Build(out ChannelClickEventEmitter[] emitters);
            uint? clicked = null, saved = null;
            emitters[1].OnPointerClickEvent += (event_data, channel) => clicked = channel;
            emitters[1].OnSaveChannel += channel => saved = channel;

            emitters[1].OnPointerDown(new PointerEventData());
            // This blocks the thread for 1.1 s between down and up, so the press counts as a hold
            // by wall-clock time, and the test takes at least that long.
            Thread.Sleep(1100);
            emitters[1].OnPointerUp(new PointerEventData());

            Assert.Equal(1u, saved);
            Assert.Null(clicked);
        }
    }
}
