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

        // Job 88: the next gate is reached (the server is told once) and passed with its gems; the
        // gate after it is the next one then.
        [Fact]
        public void NextGateIsReachedAndPassedWithItsGems()
        {
            StartWithGates(30);
            GateManager gates = GateManager.Instance;

            Assert.True(gates.CanReachCurrentGate());
            Assert.True(gates.PassCurrentGate(new GatePassOptions { canPassWithGems = true }));

            Assert.Equal(10, Gems());
            Assert.Equal(kSecondGate, gates.NextLockedGate().SourceId);
            IChangeEvent[] queued = Queued();
            Assert.Equal(2, queued.Length);
            Assert.Equal(kFirstGate, Assert.IsType<ReachGateChangeEventMessage>(queued[0]).sourceId);
            var passed = Assert.IsType<PassGateChangeEventMessage>(queued[1]);
            Assert.Equal((kFirstGate, 20, true), (passed.sourceId, passed.favorCost, passed.optionsMessage.passWithGems));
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

        // Job 88: energy granted as a reward, once the infinite energy has run out, comes on top of
        // the energy refilled when it ended; the server is told the infinite energy stopped.
        [Fact]
        public void EnergyRewardAfterInfiniteEnergyEndsComesOnTopOfTheRefill()
        {
            AppUserInfoMessage user = GameData.User(42, 5);
            user._baseUserInfoMessage.energy = 1;
            user._baseUserInfoMessage.maxEnergy = 5;
            var puzzle = new PuzzleUserInfoMessage { timeForInfiniteEnergy = 600, infiniteEnergyLastCheckPoint = (int)TimeUtils.Now - 900 };
            GameData.Load(("UserInfo", user), ("PuzzleUserInfo", puzzle));

            foreach (IReward reward in new RewardFactory().MakeRewardsWithDescriptor(new RewardDescriptor { Energy = 2 }))
            {
                reward.Apply();
            }

            Assert.Equal(7, EnergyManager.Instance.Energy());
            Assert.False(EnergyManager.Instance.IsInfiniteEnergyActive());
            var stopped = Assert.IsType<InfiniteEnergyChangeEventMessage>(Assert.Single(Queued()));
            Assert.Equal((0, 0), (stopped.timeForInfiniteEnergy, stopped.infiniteEnergyLastCheckPoint));
        }
    }
}
