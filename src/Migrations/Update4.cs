namespace Database.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Update4 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Update4));
        
        string IMigrationMetadata.Id
        {
            get { return "201609011015505_Update4"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            AddColumn("dbo.TblPlayerStaticTexts", "LikeLinkQuickinfo_Id", c => c.Int());
            CreateIndex("dbo.TblPlayerStaticTexts", "LikeLinkQuickinfo_Id");
            AddForeignKey("dbo.TblPlayerStaticTexts", "LikeLinkQuickinfo_Id", "dbo.TblLanguages", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TblPlayerStaticTexts", "LikeLinkQuickinfo_Id", "dbo.TblLanguages");
            DropIndex("dbo.TblPlayerStaticTexts", new[] { "LikeLinkQuickinfo_Id" });
            DropColumn("dbo.TblPlayerStaticTexts", "LikeLinkQuickinfo_Id");
        }
    }
}
