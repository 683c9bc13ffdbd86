namespace App.MultiSetting
{
    // ================================================================
    // 通常の楽天ブログのバックアップです（店長ブログと同じ仕組みでURLだけが異なる）
    // ================================================================
    public class PlazaBlogBackup : BlogExporter
    {
        public PlazaBlogBackup(BackupSettings settings) : base(settings) {
            SiteUrl = "https://plaza.rakuten.co.jp";
        }
    }
}
