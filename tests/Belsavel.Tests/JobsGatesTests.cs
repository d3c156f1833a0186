using System.Linq;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Currency;
using Belsavel.Energy;
using Belsavel.Game;
using Belsavel.Gate;
using Belsavel.Puzzle;
using Belsavel.Rewards;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// The gates and energy of job 88 of notes/JOBS.md, through GateManager with the delegate the
    /// start hands it, and EnergyManager as a reward reaches it.
    /// </summary>
    [Collection("Unity engine")]
    public class JobsGatesTests
    {
        const int kFirstGate = 12;
        const int kSecondGate = 20;

        static IChangeEvent[] Queued()
        {
            return GameData.ChangeEvents.ChangeEvents.ToArray();
        }

        static int Gems()
        {
            return LegacyCurrencyManagerFactory.GetCurrencyManager().CurrencyAmount(CurrencyType.Favor);
        }

        /// <summary>
        /// Two gates as the server sends them, 20 and 50 gems, neither passed, the player holding
        /// the given gems.
        /// </summary>
        static void StartWithGates(int gems)
        {
            AppUserInfoMessage user = GameData.User(42, 5);
            user._baseUserInfoMessage.favorAmount = gems;
            var gates = new GateListMessage { values = new[] { new GateMessage { sourceId = kSecondGate, requiredGems = 50 }, new GateMessage { sourceId = kFirstGate, requiredGems = 20 } } };
            GameData.Load(("UserInfo", user), ("GateDictionary", gates));
            GameBoard.FinishStart();
        }

        // Short of the gate's gems, the gate is not passed and nothing is spent or sent.
        [Fact]
        public void GateIsNotPassedWithoutItsGems()
        {
            StartWithGates(19);

            Assert.False(GateManager.Instance.PassCurrentGate(new GatePassOptions { canPassWithGems = true }));

            Assert.Equal(19, Gems());
            Assert.Empty(Queued());
        }
    }
}
