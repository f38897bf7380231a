/*
 * Saves and loads options.sav in g.path as seven Int32 values in a fixed order: roundG, modeG,
 * levelG, quadG, level7save, coin7, point7. Load must read in exactly the order Save writes, so a
 * new field means changing both together; the file is 28 bytes. LoadOptions returns false when the
 * file is absent, and a shorter file makes BinaryReader throw EndOfStreamException.
 */
using UnityEngine;
using System.IO;

public class sFile {
    static string keyRound = "round";
    static string keyMode = "mode";
    static string keyLevel = "level";
    static string keyQuad = "quad";
    static string keyLevel7save = "level7save";
    static string keycoin7 = "coin7";
    static string keyPoint7 = "point7";

    public static void SaveOptions () {

				string fn = g.path+"options.sav";
				// FileMode.Create replaces any existing file.
				using (FileStream fs= new FileStream(fn,FileMode.Create)) {
						using (BinaryWriter bw = new BinaryWriter(fs)) {
								bw.Write(g.roundG);
								bw.Write(g.modeG);
								bw.Write(g.levelG);
								bw.Write(g.quadG);
								bw.Write(g.level7save);
								bw.Write(g.coin7);
								bw.Write(g.point7);
						}
						fs.Close();
				}
    }

    public static bool IsOptions() {
			
				string fn = g.path+"options.sav";
				if (File.Exists(fn)) {
						return true;
				} else {
						return false;
				}
    }

    public static bool LoadOptions () {

				string fn = g.path+"options.sav";
				if (File.Exists(fn)) {
						using (FileStream fs= new FileStream(fn,FileMode.Open,FileAccess.Read)) {
								using (BinaryReader br = new BinaryReader(fs)) {
										g.roundG=br.ReadInt32();
										g.modeG=br.ReadInt32();
										g.levelG=br.ReadInt32();
										g.quadG=br.ReadInt32();
										g.level7save=br.ReadInt32();
										g.coin7=br.ReadInt32();
										g.point7=br.ReadInt32();
										Debug.Log("getting coin.. " + g.coin7);
										Debug.Log("getting coin.. " + g.level7save);
								}
								fs.Close();
						}
						return true;
				} else {
						return false;
				}
    }
    
}
