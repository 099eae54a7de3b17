namespace Database.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Update2 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Update2));
        
        string IMigrationMetadata.Id
        {
            get { return "201608311228424_Update2"; }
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
            CreateTable(
                "dbo.TblLinks",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Position = c.Int(nullable: false),
                        Visibility = c.Int(),
                        Icon = c.String(),
                        UseAt = c.Int(nullable: false),
                        ProjectId = c.Int(nullable: false),
                        Image_Id = c.Int(),
                        Link_Id = c.Int(),
                        Title_Id = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.TblImages", t => t.Image_Id)
                .ForeignKey("dbo.TblLanguages", t => t.Link_Id)
                .ForeignKey("dbo.TblProjects", t => t.ProjectId)
                .ForeignKey("dbo.TblLanguages", t => t.Title_Id)
                .Index(t => t.ProjectId)
                .Index(t => t.Image_Id)
                .Index(t => t.Link_Id)
                .Index(t => t.Title_Id);
            
            AddColumn("dbo.TblProjects", "FeedbackReceiverEmail", c => c.String());
            AddColumn("dbo.TblProjects", "TagOgDescription_Id", c => c.Int());
            AddColumn("dbo.TblProjects", "TagOgImage_Id", c => c.Int());
            AddColumn("dbo.TblProjects", "TagOgTitle_Id", c => c.Int());
            AddColumn("dbo.TblProjectMasters", "VirtualDirectory", c => c.String());
            CreateIndex("dbo.TblProjects", "TagOgDescription_Id");
            CreateIndex("dbo.TblProjects", "TagOgImage_Id");
            CreateIndex("dbo.TblProjects", "TagOgTitle_Id");
            AddForeignKey("dbo.TblProjects", "TagOgDescription_Id", "dbo.TblLanguages", "Id");
            AddForeignKey("dbo.TblProjects", "TagOgImage_Id", "dbo.TblImages", "Id");
            AddForeignKey("dbo.TblProjects", "TagOgTitle_Id", "dbo.TblLanguages", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TblProjects", "TagOgTitle_Id", "dbo.TblLanguages");
            DropForeignKey("dbo.TblProjects", "TagOgImage_Id", "dbo.TblImages");
            DropForeignKey("dbo.TblProjects", "TagOgDescription_Id", "dbo.TblLanguages");
            DropForeignKey("dbo.TblLinks", "Title_Id", "dbo.TblLanguages");
            DropForeignKey("dbo.TblLinks", "ProjectId", "dbo.TblProjects");
            DropForeignKey("dbo.TblLinks", "Link_Id", "dbo.TblLanguages");
            DropForeignKey("dbo.TblLinks", "Image_Id", "dbo.TblImages");
            DropIndex("dbo.TblLinks", new[] { "Title_Id" });
            DropIndex("dbo.TblLinks", new[] { "Link_Id" });
            DropIndex("dbo.TblLinks", new[] { "Image_Id" });
            DropIndex("dbo.TblLinks", new[] { "ProjectId" });
            DropIndex("dbo.TblProjects", new[] { "TagOgTitle_Id" });
            DropIndex("dbo.TblProjects", new[] { "TagOgImage_Id" });
            DropIndex("dbo.TblProjects", new[] { "TagOgDescription_Id" });
            DropColumn("dbo.TblProjectMasters", "VirtualDirectory");
            DropColumn("dbo.TblProjects", "TagOgTitle_Id");
            DropColumn("dbo.TblProjects", "TagOgImage_Id");
            DropColumn("dbo.TblProjects", "TagOgDescription_Id");
            DropColumn("dbo.TblProjects", "FeedbackReceiverEmail");
            DropTable("dbo.TblLinks");
        }
    }
}
