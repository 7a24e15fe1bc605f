/*
 * Checks that after Init and Idle the panel has built its Idle screen and count area, holds the
 * Idle state and reports its available memory.
 */
using Xunit;

namespace WildfireOcpGui.Tests
{
    [Collection("Panel")]
    public class StartTests
    {
        PanelFixture m_panel;

        public StartTests(PanelFixture a_panel)
        {
            m_panel = a_panel;
        }

        [Fact]
        public void InitThenIdleBuildsIdleScreenAndPanelReportsItsMemory()
        {
            // The fixture sent Init, accepted the panel's link and sent Idle.
            m_panel.Send((int)OCPMessage.ScannerStateCmd, (int)ScannerState.Idle);
            int[] memory = m_panel.ReceiveCommand(CPUMessage.AvailableMemoryCmd);

            // The command code plus two values.
            Assert.Equal(3, memory.Length);
            Assert.NotNull(m_panel.Field("m_scanidle"));
            Assert.NotNull(m_panel.Field("m_countarea"));
            Assert.Equal(ScannerState.Idle, m_panel.Field("m_scannerState"));
        }
    }
}
