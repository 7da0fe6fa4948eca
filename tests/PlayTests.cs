using System.Linq;
using Xunit;

public class PlayTests
{
    [Fact]
    public void ExpelStaffLevelIsWonByFillingLineZeroTwice()
    {
        var game = new Game();
        game.EnterLevel();
        for (int round = 0; round < 12 && !game.Finished; round++)
        {
            MyPoint hole = Enumerable.Range(0, 23).Select(c => new MyPoint(0, c)).First(p => !game.Layer("m_DefaultLayer").IsCanSee(p));
            game.Round(hole.pointList);
        }
        string screen = game.Do("wait 0.6");
        Assert.Contains("text ResultText: 最后一个文件处理后", screen);
    }
}
