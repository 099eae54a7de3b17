namespace Database.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Update3 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Update3));
        
        string IMigrationMetadata.Id
        {
            get { return "201609010904361_Update3"; }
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
            AddColumn("dbo.TblLinks", "Name", c => c.String());
            AddColumn("dbo.TblPlayerStaticTexts", "BrowserNotSupported_Id", c => c.Int());
            CreateIndex("dbo.TblPlayerStaticTexts", "BrowserNotSupported_Id");
            AddForeignKey("dbo.TblPlayerStaticTexts", "BrowserNotSupported_Id", "dbo.TblLanguages", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TblPlayerStaticTexts", "BrowserNotSupported_Id", "dbo.TblLanguages");
            DropIndex("dbo.TblPlayerStaticTexts", new[] { "BrowserNotSupported_Id" });
            DropColumn("dbo.TblPlayerStaticTexts", "BrowserNotSupported_Id");
            DropColumn("dbo.TblLinks", "Name");
        }
    }
}
