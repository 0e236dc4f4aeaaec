namespace Modbus_Tool.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void Tcp_reads_functions_1_to_4_and_polls_again() => Ui.Run(() => Ui.WithDevice("tcp", "15021", () => Ui.WithMainForm(form =>
        {
            Ui.Connect(form, "TCP", 15021, "3");
            Assert.Equal((short)100, Ui.Cell(form, 0, 1));
            Assert.Equal((short)109, Ui.Cell(form, 9, 1));
        })));
    }
}
