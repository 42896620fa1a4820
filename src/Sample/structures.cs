/*
 * Data types and small helpers for a grid-based game: wrappers over the platform's Sound and Bgm
 * players, a batch that collects textured, colored quads and draws them, level, world and save
 * records with field-by-field copies, and a popup controller that stores the player's answer in a
 * bit field and shows itself through the shop screen. Most classes only hold fields that their
 * constructors fill in argument order. The sound wrappers need LoadSound before any other call.
 * The quad batch expects addData calls, then flush, then clear. Each copyOf copies into objects
 * whose arrays and nested objects already exist, so both sides must be fully built first.
 */
using System;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Imaging;

namespace Sample
{
	/// <summary>
	/// Wraps one WAV effect: LoadSound creates a Sound and its one player, and play, stop,
	/// isPlaying, setLooping and unload all act on that player, so each needs a successful
	/// LoadSound first or soundPlayer is null.
	/// </summary>
	public class SOUNDDATA {
		private Sound soundHandle;
		private SoundPlayer soundPlayer;
		public SOUNDDATA() {}
		
		public void LoadSound(string fileName) {
			// fileName is a bare name: the sounds folder and ".wav" are added here, so "jump"
			// becomes "/Application/resources/sounds/jump.wav".
			string soundPath = "/Application/resources/sounds/"+fileName+".wav";
			// Only OutOfMemoryException is caught. It is logged and the method returns before a
			// player is created, so soundPlayer keeps its earlier value (null on a fresh object).
			// Any other exception from Sound reaches the caller.
			try {
				soundHandle = new Sound(soundPath);
			} catch (OutOfMemoryException) {
				Console.WriteLine(string.Format("Cannot allocate mem for {0}", soundPath));
				return;
			}

			soundPlayer = soundHandle.CreatePlayer();
			Console.WriteLine(string.Format("Sound {0} loaded!", soundPath));
		}

		/// <summary>
		/// Volume is written on every call and stays on the player until the next play sets it
		/// again.
		/// </summary>
		public void play(float vol) {
			soundPlayer.Volume = vol;		
			soundPlayer.Play();
		}

		public void stop() {
			soundPlayer.Stop();	
		}

		/// <summary>
		/// Returns true only while the status is Playing, and false for every other status, such as
		/// stopped.
		/// </summary>
		public bool isPlaying() {
			if( soundPlayer.Status == SoundStatus.Playing ) return true;
			else return false;
		}		
		
		/// <summary>
		/// The Loop setting stays on the player, so setting it before play makes that playback
		/// repeat.
		/// </summary>
		public void setLooping(bool looping) {
			soundPlayer.Loop = looping;
		}


        // Clean up sound data
		public void unload()
		{
			// The player is stopped and disposed before the Sound it came from. After both fields
			// are nulled, every method except LoadSound hits a null player, including a second
			// unload.
			soundPlayer.Stop();
			soundPlayer.Dispose();
			soundHandle.Dispose();
			soundPlayer = null;
			soundHandle = null;
		}

	};

	/// <summary>
	/// Background-music counterpart of SOUNDDATA: one Bgm and its player, set to loop as soon as it
	/// is created. isLoaded lets callers test for a handle before play or stop.
	/// </summary>
	public class MP3DATA {
		private Bgm bgmHandle;
		private BgmPlayer bgmPlayer;
		
		public MP3DATA() {}
		
		public void LoadSound(string fileName) {	
			// Unlike SOUNDDATA, no extension is added here, so fileName must carry its own.
			string soundPath = "/Application/resources/sounds/"+fileName;
			try {
				bgmHandle = new Bgm( soundPath );
			} catch (OutOfMemoryException) {
				// Out of memory returns without a log and before a player exists, leaving
				// bgmHandle as it was, so isLoaded stays false on an object that was never loaded.
				return;
			}

			bgmPlayer = bgmHandle.CreatePlayer();		
			// The music repeats by default and nothing in this class turns Loop off.
			bgmPlayer.Loop = true;
	
		}
		
		public bool isLoaded() {
			// bgmHandle is null before LoadSound, after a failed first load, and after unload.
			if( bgmHandle != null ) return true;
			else return false;
		}

		public void play() {
			bgmPlayer.Play();
		}	

		public void stop() {
			bgmPlayer.Stop();	
		}
        
        // Clean up sound data
		public void unload()
		{
			// Same teardown order as SOUNDDATA. Afterwards isLoaded returns false and LoadSound
			// may be called again.
			bgmPlayer.Stop();
			bgmPlayer.Dispose();
			bgmHandle.Dispose();
			bgmPlayer = null;
			bgmHandle = null;
		}

	}
	

    // Represents text creation info (used for scoring text creation)
 	public class SCORE_COORDS
	{
		public int   score;
		public short sx;
		public short sy;
		public short combo;
		public float progress;
		public int coins;
		
		/// <summary>
		/// sx, sy and combo are shorts, so callers holding int values must cast them.
		/// </summary>
		public SCORE_COORDS (int _score, short _sx, short _sy, short _combo, float _progress, int _coins) {
			score    = _score;
			sx       = _sx;
			sy       = _sy;
			combo    = _combo;
			progress = _progress;
			coins    = _coins;
		}
	};

    public class Structures
    {
        public Structures() {}
    }

    // Represents vertex buffer for one draw call.
    public class VERTEXBUFFER
    {
        /// <summary>
        /// Counts quads added since the last clear, not vertices. Each quad uses four vertices, so
        /// the vertex count is index * 4.
        /// </summary>
        public int index;
        
		public float[] vertices;
		public float[] texcoords;
        public float[] colors;
        public ushort[] indices;
        
        public VertexBuffer vertexBuffer;
        
        public VERTEXBUFFER ()
        {
			// Capacity is 256 quads. Per quad the arrays hold 12 position floats (4 vertices ×
			// xyz), 8 texcoord floats, 16 color floats and 4 indices, and the GPU buffer holds
			// 1024 vertices and 1024 indices.
			int vertexCount = 256;

            vertices = new float[12 * vertexCount];
            texcoords = new float[8 * vertexCount];
            colors = new float[16 * vertexCount];
            indices = new ushort[4 * vertexCount];
            index = 0;
            
            // The formats make stream 0 Float3 positions, stream 1 Float2 texcoords and stream 2
            // Float4 colors. The stream numbers in flush's SetVertices calls must follow this
            // order.
            vertexBuffer = new VertexBuffer(vertexCount * 4, vertexCount * 4,
                new VertexFormat[] {VertexFormat.Float3, VertexFormat.Float2, VertexFormat.Float4});
		}


		/// <summary>
		/// Appends one quad at slot index. v holds 4 xyz positions, tex 4 uv pairs and cols 4 rgba
		/// colors, all in the same vertex order. Only 256 slots exist, so at most 256 calls may
		/// come between clears. The passed arrays are only read here.
		/// </summary>
		public void addData (ref float[] v, ref float[] tex, ref float[] cols) {
			for (int i = 0; i < 12; i++) vertices[index * 12 + i] = v[i];

			texcoords[index * 8] = tex[0]; texcoords[index * 8 + 1] = tex[1]; texcoords[index * 8 + 2] = tex[2]; texcoords[index * 8 + 3] = tex[3]; 
			texcoords[index * 8 + 4] = tex[4]; texcoords[index * 8 + 5] = tex[5]; texcoords[index * 8 + 6] = tex[6]; texcoords[index * 8 + 7] = tex[7];

			colors[index * 16 + 0] = cols[0]; colors[index * 16 + 1] = cols[1]; colors[index * 16 + 2] = cols[2]; colors[index * 16 + 3] = cols[3]; 
			colors[index * 16 + 4] = cols[4]; colors[index * 16 + 5] = cols[5]; colors[index * 16 + 6] = cols[6]; colors[index * 16 + 7] = cols[7]; 	
			colors[index * 16 + 8] = cols[8]; colors[index * 16 + 9] = cols[9]; colors[index * 16 + 10] = cols[10]; colors[index * 16 + 11] = cols[11]; 
			colors[index * 16 + 12] = cols[12]; colors[index * 16 + 13] = cols[13]; colors[index * 16 + 14] = cols[14]; colors[index * 16 + 15] = cols[15]; 	

			// Each quad's indices number its own four vertices: the quad at index 2 gets 8, 9, 10
			// and 11.
			indices[index * 4] = (ushort)(index * 4); indices[index * 4 + 1] = (ushort)(index * 4 + 1); indices[index * 4 + 2] = (ushort)(index * 4 + 2); indices[index * 4 + 3] = (ushort)(index * 4 + 3);
			
			index++;
		}		

		
		/// <summary>
		/// Only the counter is reset. The old data stays in the arrays and is overwritten by later
		/// addData calls. flush does not reset the counter, so without clear the next batch is
		/// appended to the one already drawn.
		/// </summary>
		public void clear () {
			index = 0;
		}	


		/// <summary>
		/// Uploads the used part of each stream, binds the buffer, builds the transform, binds
		/// texture.handle to unit 0 and draws. With no quads it returns before touching the GPU.
		/// </summary>
		public void flush (ref TEXTURE_HANDLE texture)
		{
			if(index == 0) return;
			
			// Only quads in use are sent: with 3 quads, 12 vertices go to each stream and 12
			// indices are set.
			vertexBuffer.SetVertices(0, vertices, 0, 0, index * 4);
			vertexBuffer.SetVertices(1, texcoords, 0, 0, index * 4);
			vertexBuffer.SetVertices(2, colors, 0, 0, index * 4);
			vertexBuffer.SetIndices(indices, 0, 0, index * 4);			

			AppMain.game.graphics.SetVertexBuffer(0, vertexBuffer);
			
			ImageRect r = AppMain.game.graphics.Screen.Rectangle;

			Matrix4 tt;
			Vector2 ww = new Vector2(0.0f, 0.0f);
			int ww2 = r.Width;
			int hh2 = r.Height;
			float www = (float)ww2;
			float hhh = (float)hh2;
			float ddd = 0.0f;
			float xx = 0.0f;
			float yy = 0.0f;
			float rotangle = (float)3.1415;
			
			// www and hhh equal the screen width and height, and ww, ddd and xx are zero. The
			// entries therefore reduce to x scale 2, y scale -2, x offset -1 and y offset 1 for
			// any screen size, which maps positions in 0..1 with y downward onto -1..1 with y
			// upward.
			tt = new Matrix4(www * 2.0f / r.Width, 0.0f, 0.0f, 0.0f, 0.0f, hhh * (-2.0f) / r.Height, 0.0f, 0.0f, 0.0f, 0.0f, 1.0f, 0.0f, -1.0f + (ddd - www*ww.X) * 2.0f / ww2,
					1.0f + (xx - hhh*ww.Y) * (-2.0f) / hh2, 0.0f, 1.0f);
			
			// yy is 0, so the roll angle is 0 and tt *= roll leaves tt unchanged.
			Matrix4 roll = Matrix4.RotationYxz(0.0f, 0.0f, yy * 2.0f * rotangle);		
			tt *= roll;

			AppMain.game.graphics.SetTexture(0, texture.handle);
			// The transform goes to uniform index 0 of the shared Game.shaderProgram.
			Game.shaderProgram.SetUniformValue(0, ref tt);
			// Each quad gets its own 4-vertex triangle strip starting at vertex i*4. Separate
			// quads therefore never get triangles joining them, which one long strip would create.
			for (int i = 0; i < index; i++) AppMain.game.graphics.DrawArrays(DrawMode.TriangleStrip, i * 4, 4);
		}		
		


    }

    // Represents level definition.
    public class LEVEL_DEF
    {
        public int w;
        public int h;
        public int maxAnimals;
        public int maxRocks;
        public int maxCages;
        public int maxKeys;
        public int maxEggs;
        public int maxDynamites;
        public int scoreTarget;
        public string[] descr;
        public int flags;
        public int time;      
        public int cobras;
        public int maxTries;
        public int maxDinoParts;
        public int maxDinoMatchingParts;
        public int dinoPartToGet;
        public int maxBoxes;
        public int[] animals;
        public int[] helpers;
        
        /// <summary>
        /// descr, animals and helpers keep the caller's arrays rather than copies, so a later
        /// change made through either reference shows in both.
        /// </summary>
        public LEVEL_DEF(int _w, int _h, int _maxAnimals, int _maxRocks, int _maxCages,
            int _maxKeys, int _maxEggs, int _maxDynamites, int _scoreTarget, ref string[] _descr, int _flags,
            int _time, int _cobras, int _maxTries, int _maxDinoParts, int _maxDinoMatchingParts,
            int _dinoPartToGet, int _maxBoxes, ref int[] _animals, ref int[] _helpers) {
            w = _w;
            h = _h;
            maxAnimals = _maxAnimals;
            maxRocks = _maxRocks;
            maxCages = _maxCages;
            maxKeys = _maxKeys;
            maxEggs = _maxEggs;
            maxDynamites = _maxDynamites;
            scoreTarget = _scoreTarget;
            descr = _descr;
            flags = _flags;
            time = _time;
            cobras = _cobras;
            maxTries = _maxTries;
            maxDinoParts = _maxDinoParts;
            maxDinoMatchingParts = _maxDinoMatchingParts;
            dinoPartToGet = _dinoPartToGet;
            maxBoxes = _maxBoxes;
            animals = _animals;
            helpers = _helpers;
        }
    }

    // Represents world defifnition.
    public class WORLD_DEF
    {
        public string name;
        public int maxLevels;
        public int background; //0: forest, 1: savannah, 2: ocean
        public int initialTarget;
        public int targetIncreasePerLevel; // makes replay value
        public LEVEL_DEF[] levelDefs;
        
        /// <summary>
        /// levelDefs keeps the caller's array. maxLevels is stored on its own and is not compared
        /// with levelDefs.Length.
        /// </summary>
        public WORLD_DEF(string _name, int _maxLevels, int _background, int _initialTarget, int _targetIncreasePerLevel, ref LEVEL_DEF[] _levelDefs) {
            name = _name;
            maxLevels = _maxLevels;
            background = _background;
            initialTarget = _initialTarget;
            targetIncreasePerLevel = _targetIncreasePerLevel;
            levelDefs = _levelDefs;
        }
    }

    // Represents a falling object like a coin or a star.
    public class FALLING_OBJECT
    {
        public int active;
        public int type;
        public float sx;
        public float sy;
        public float ex;
        public float ey;
        public float progress;
        public int data;
        public float data1;
        public FALLING_OBJECT(int _active, int _type, float _sx, float _sy, float _ex, float _ey, float _progress, int _data, float _data1)
        {
            active = _active;
            type = _type;
            sx = _sx;
            sy = _sy;
            ex = _ex;
            ey = _ey;
            progress = _progress;
            data = _data;
            data1 = _data1;

        }
        /// <summary>
        /// Sets every field to zero, including active, so the object can be reused without a new
        /// allocation.
        /// </summary>
        public void clear()
        {
            active = type = data = 0;
            sx = sy = ex = ey = progress = data1 = 0.0f;

        }
    }

    // Represents a particle effect (currently for collecting star blocks).
    public class PARTICLE
    {
        public int type;
        public float posX;
        public float posY;
        public float velX;
        public float velY;
        public float accX;
        public float accY;
        public float age;
        public float agingSpeed;
        public float size;
        public float rot;
        public float rotSpeed;
        public int color;
        /// <summary>
        /// Every argument is stored unchanged. Position, velocity, age and rotation are only
        /// advanced by code outside this class.
        /// </summary>
        public PARTICLE(int _type, float _posX, float _posY, float _velX, float _velY, float _accX, float _accY, float _age, float _agingSpeed, float _size, float _rot, float _rotSpeed, int _color)
        {
            type = _type;
            posX = _posX;
            posY = _posY;
            velX = _velX;
            velY = _velY;
            accX = _accX;
            accY = _accY;
            age = _age;
            agingSpeed = _agingSpeed;
            size = _size;
            rot = _rot;
            rotSpeed = _rotSpeed;
            color = _color;
        }
    }

    // Represents a basic building block of the level.
    public class BLOCK
    {
        // Types:
        // 0: no block
        // 1: chestnut
        // 2: ladybug
        // 3: acorn
        // 4: butterfly
        // 5: coin
        // 6: star
        // 7: heart
        // 8: clock
        // 9: switch (is always on the last row)
        // 10: OSCILLATING switch (is always on the last row)
        // 11: sun
        // 12: moon
        // 13: penguin
        // 14: fish
        // 15: big star
        // 16: big coin
        // 17: key
        // 18: egg
        // 19: dynamite
        // 20: rock
        // 21: cage (not implemented)
        // 22: scorpion
        // 23: mamba
        // 24: tarantula
        // 25: cobra
        // 26: container
        // 27: dino part 0
        // 28: dino part 1
        // 29: dino part 2
        // 30: dino part 3
        // 31: dino part 4
        // 32: dino part 5
        // 33: dino part 6
        // 34: dino part 7
        // 35: dino part 8
        // 36: dino part 9
        // 37: dino part 10
        // 38: dino part 11
        // 39: dino part 12
        // 40: dino part 13
        // 41: dino part 14
        // 42: dino part 15
        // 43: freefall penguin up
        // 44: freefall penguin left
        // 45: freefall penguin down
        // 46: freefall penguin right
        // 47: penguin holding fish 1 
        // 48: penguin holding fish 2
        // 49: big box
        // 50: egypt playing block #0
        public short type;
        public float offsetY;
        public float targetY;
        public short timer;
        public short frame;
        public short updateEvery;
        public short remove;
        public float delay;
        public float progress;
        public float targetProgress;
        public short caged;
        public short data;
        
        /// <summary>
        /// offsetY, targetY and delay arrive as short and widen to float, so this constructor can
        /// set only whole-number values for them.
        /// </summary>
        public BLOCK(short _type, short _offsetY, short _targetY, short _timer, short _frame, short _updateEvery, short _remove,
            short _delay, float _progress, float _targetProgress, short _caged, short _data)
        {
            type = _type;
            offsetY = _offsetY;
            targetY = _targetY;
            timer = _timer;
            frame = _frame;
            updateEvery = _updateEvery;
            remove = _remove;
            delay = _delay;
            progress = _progress;
            targetProgress = _targetProgress;
            caged = _caged;
            data = _data;
        }
        public void clear()
        {
            // Zeroes all twelve fields. Type 0 is "no block" in the list above, so a cleared block
            // counts as empty.
            type = timer = frame = updateEvery = remove = 0;
            offsetY = targetY = delay = progress = targetProgress = 0;
            caged = 0;
            data = 0;
        }
        /// <summary>
        /// Copies all twelve fields by value into this instance. Afterwards the two objects are
        /// independent, and b is only read.
        /// </summary>
        public void copyOf(ref BLOCK b)
        {
            type = b.type;
            offsetY = b.offsetY;
            targetY = b.targetY;
            timer = b.timer;
            frame = b.frame;
            updateEvery = b.updateEvery;
            remove = b.remove;
            delay = b.delay;
            progress = b.progress;
            targetProgress = b.targetProgress;
            caged = b.caged;
            data = b.data;
        }
    }

    // Represents the current level state (game data).
    public class LEVEL
    {
        public short width;
        public short height;
        public short shuffles;
        public short grid; // template used?
        public int movements;
        public LEVEL(short _width, short _height, short _shuffles, short _grid, int _movements)
        {
            width = _width;
            height = _height;
            shuffles = _shuffles;
            grid = _grid;
            movements = _movements;
        }
    }

    // Represents match detection.
    public class EVALUATION
    {
        public int highest;
        /// <summary>
        /// 64 slots, 8 × 8, are allocated with every new instance and start at zero.
        /// </summary>
        public short[] blocksToRemove = new short[8 * 8];
        public int sx;
        public int sy;
        public int ex;
        public int ey;
        public int currentProgress;
        public int targetProgress;
        public int delay;
        public int addX;
        public int addY;
        public int endX;
        public int endY;

        public EVALUATION(int _highest, int _sx, int _sy, int _ex, int _ey,
            int _currentProgress, int _targetProgress, int _delay, short _blocksToRemove,
        int _addX, int _addY, int _endX, int _endY)
        {
            highest = _highest;
            sx = _sx;
            sy = _sy;
            ex = _ex;
            ey = _ey;
            currentProgress = _currentProgress;
            targetProgress = _targetProgress;
            delay = _delay;
            addX = _addX;
            addY = _addY;
            endX = _endX;
            endY = _endY;
        }
    }

	public class MATCH_MARKER {
		public int x, y, missingX, missingY;
		public int horizontal;
		
		public int arrowX, arrowY, arrowType;

		public MATCH_MARKER(int _x, int _y, int _missingX, int _missingY, int _horizontal, int _arrowX, int _arrowY, int _arrowType) {
			x = _x;
			y = _y;
			missingX = _missingX;
			missingY = _missingY;
			horizontal = _horizontal;
			arrowX = _arrowX;
			arrowY = _arrowY;
			arrowType = _arrowType;
		}
	};

    // Represents information for tile moving animation (sinking into gravity)
	public class HOLE
	{
		public int active;
		public float x;
		public float y;
		public float i;
		public float j;

		public HOLE (int _active, float _x, float _y, float _i, float _j) {
			active = _active;
			x = _x;
			y = _y;
			i = _i;
			j = _j;
		}	
	}

    // Represents rewind.
    public class REWIND
    {
        public float offset;
        public short row;
        public short col;
        public short rewind;

        public REWIND(float _offset, short _row, short _col, short _rewind)
        {
            offset = _offset;
            row = _row;
            col = _col;
            rewind = _rewind;
        }
    }

    // Represents rough coordinates for the actual gibs that need to pump for a slide.
    public class GRID_COORDS
    {
        public short sx;
        public short sy;
        public short ex;
        public short ey;
        public GRID_COORDS(short _sx, short _sy, short _ex, short _ey)
        {
            sx = _sx;
            sy = _sy;
            ex = _ex;
            ey = _ey;
        }
    }

    // Represents a cloud
    public class CLOUD
    {
        public int type;
        public float x;
        public float y;
        public int yrandomness;
        public float cy;
        public float speed;
        public CLOUD(int _type, float _x, float _y, int _yrandomness, float _cy, float _speed)
        {
            type = _type;
            x = _x;
            y = _y;
            yrandomness = _yrandomness;
            cy = _cy;
            speed = _speed;
        }
    }

    // Represents an animal to save.
    public class ANIMAL
    {
        public int type;
        public float sx;
        public float sy;
        public float ex;
        public float ey;
        public float currentProgress;
        public float targetProgress;
        public float delay;
        public float animation;
        public ANIMAL(int _type, float _sx, float _sy, float _ex, float _ey,
            float _currentProgress, float _targetProgress, float _delay, float _animation)
        {
            type = _type;
            sx = _sx;
            sy = _sy;
            ex = _ex;
            ey = _ey;
            currentProgress = _currentProgress;
            targetProgress = _targetProgress;
            delay = _delay;
            animation = _animation;
        }
    }

    // Represents a treasure star, old style.
    public class TREASURE_STAR
    {
        public int active;
        public float x;
        public float y;
        public float progress;
        public TREASURE_STAR(int _active, float _x, float _y, float _progress)
        {
            active = _active;
            x = _x;
            y = _y;
            progress = _progress;
        }
    }

    // Represents how the description of an animal is assembled.
    public class MTA_ANIMAL
    {
        public string[] bigdescr = new string[8];
        public string[] descr = new string[6];
        public float[] bigscale = new float[8];
        public float[] descrscale = new float[6];
        
        /// <summary>
        /// The empty constructor leaves every string null and every scale at 0.0f, while the full
        /// constructor sets all 14 scales to 1.0f.
        /// </summary>
        public MTA_ANIMAL () {}
        public MTA_ANIMAL(string bd1, string bd2, string bd3, string bd4, string bd5,
                          string bd6, string bd7, string bd8, string d1, string d2, string d3, string d4, string d5, string d6)
        {
            bigdescr[0] = bd1; bigdescr[1] = bd2; bigdescr[2] = bd3; bigdescr[3] = bd4; bigdescr[4] = bd5; bigdescr[5] = bd6; bigdescr[6] = bd7; bigdescr[7] = bd8;
            descr[0] = d1; descr[1] = d2; descr[2] = d3; descr[3] = d4; descr[4] = d5; descr[5] = d6;
            for(int i=0; i < 8; i++) bigscale[i] = 1.0f;
            for (int i = 0; i < 6; i++) descrscale[i] = 1.0f;
        }
    }

    // Represents a falling animal in animahong game.
    public class ANIMAHJONG_FALLING_OBJECT
    {
        public int active;
        public int type;
        public float cx;
        public float cy;
        public float vx;
        public float vy;
        public float progress;
        public float aprogress;
        public float g;
        public int data;
        public float dir;
        
        public ANIMAHJONG_FALLING_OBJECT (int _active, int _type, float _cx, float _cy, float _vx,
            float _vy, float _progress, float _aprogress, float _g, int _data, float _dir)
        {
            active = _active;
            type = _type;
            cx = _cx;
            cy = _cy;
            vx = _vx;
            vy = _vy;
            progress = _progress;
            aprogress = _aprogress;
            g = _g;
            data = _data;
            dir = _dir;

        }
    }

    // Represents a map animal.
    public class MAP_ANIMAL
    {
        public float sx;
        public float sy;
        public float ex;
        public float ey;
        public float progress;
        public float speed;
        public float delay;
        public MAP_ANIMAL(float _sx, float _sy, float _ex, float _ey,
            float _progress, float _speed, float _delay)
        {
            sx = _sx;
            sy = _sy;
            ex = _ex;
            ey = _ey;
            progress = _progress;
            speed = _speed;
            delay = _delay;
        }
    }

    // Represents buttons.
    public class BUTTON
    {
        public int id;
        public float enabled;
        public short visible;
        public string label;
        public int flags;
        public short x;
        public short y;
        public short w;
        public short h;
        public float u;
        public float v;
        public float uw;
        public float uh;
        public float target;
        public short delay;
        public FONT font;
        public float scale;
        public BUTTON(int _id, float _enabled, short _visible, string _label, int _flags, short _x,
            short _y, short _w, short _h, float _u, float _v, float _uw, float _uh, float _target, short _delay, FONT _font, float _scale)
        {
            id = _id;
            enabled = _enabled;
            visible = _visible;
            label = _label;
            flags = _flags;
            x = _x;
            y = _y;
            w = _w;
            h = _h;
            u = _u;
            v = _v;
            uw = _uw;
            uh = _uh;
            target = _target;
            delay = _delay;
            font = _font;
            scale = _scale;
        }
    }

    // Represents 2d coordinates.
    public class POSITION
    {
        public int x;
        public int y;
        public POSITION(int _x, int _y)
        {
            x = _x;
            y = _y;
        }
    }

    // Represents a treasure block.
    public class TREASURE
    {
        public int type;
        public int sx;
        public int sy;
        public float progress;
        public TREASURE(int _type, int _sx, int _sy, float _progress)
        {
            type = _type;
            sx = _sx;
            sy = _sy;
            progress = _progress;
        }
    }

    // Represents a snowflake.
    public class SNOWFLAKE
    {
        public int active;
        public float sx;
        public float sy;
        public float ex;
        public float ey;
        public float progress;
        public float speed;
        public float amp;
        public float modifier;
        public float zoomModifier;
        public float offset;
        public SNOWFLAKE(int _active, float _sx, float _sy, float _ex, float _ey, float _progress,
            float _speed, float _amp, float _modifier, float _zoomModifier, float _offset)
        {
            active = _active;
            sx = _sx;
            sy = _sy;
            ex = _ex;
            ey = _ey;
            progress = _progress;
            speed = _speed;
            amp = _amp;
            modifier = _modifier;
            zoomModifier = _zoomModifier;
            offset = _offset;
        }
        /// <summary>
        /// Same state as the 11-argument constructor called with all zeros.
        /// </summary>
        public SNOWFLAKE()
        {
            active = 0;
            sx = sy = ex = ey = progress = speed = amp = modifier = zoomModifier = offset = 0;
        }
    }

    // Represents a currency (coins, rubies, etc).
    public class CURRENCY
    {
        public int active;
        public int type;
        public int delay;
        public float sx;
        public float sy;
        public float ex;
        public float ey;
        public float progress;
        public float value;
        public float data;

        public CURRENCY (int _active, int _type, int _delay, float _sx, float _sy, float _ex, float _ey, float _progress, float _value, float _data) {
            active = _active;
            type = _type;
            delay = _delay;
            sx = _sx;
            sy = _sy;
            ex = _ex;
            ey = _ey;
            progress = _progress;
            value = _value;
            data = _data;
        
        }
		
    }

    // Represents a shop article.
    public class SHOP_ARTICLE
    {
        public int howManyInStock;
        public float price;
        public string name;
        public string name2; // 2nd name line
        public int perPack;
        public float x;
        public float y;
        public SHOP_ARTICLE(int _howManyInStock, float _price, string _name, string _name2, int _perPack, float _x, float _y)
        {
            howManyInStock = _howManyInStock;
            price = _price;
            name = _name;
            name2 = _name2;
            perPack = _perPack;
            x = _x;
            y = _y;
        }
    }

    // Represents setting (for user preferences set in the options screen).
    public class SETTINGS
    {
        public bool soundsDisabled;
        public bool musicDisabled;
        public SETTINGS()
        {
            // Both flags start false, so sounds and music are on until changed. POPUP_CONTROL.draw
            // checks soundsDisabled before each confirm sound.
            soundsDisabled = false;
            musicDisabled = false;
        }
    }

    /// <summary>
    /// Per-level record. clear sets the same zeros as the constructor, and copyOf copies the three
    /// fields by value, so two instances never share state.
    /// </summary>
    public class LOCK {
		public short unlocked;
		public int score;
		public int time;
		
		public LOCK () {
			unlocked = 0;
			score = 0;
			time = 0;
		}
		
		public void clear() {
			unlocked = 0;
			score = 0;
			time = 0;
		}
		
		public void copyOf (ref LOCK toCopy) {
			unlocked = toCopy.unlocked;
			score = toCopy.score;
			time = toCopy.time;
		}
		
    };

   /// <summary>
   /// Same fields and behavior as LOCK but a separate type, so the two arrays in SAVEGAME hold
   /// different element types.
   /// </summary>
   public class ANIMAHJONG_LOCK {
		public short unlocked;
		public int score;
		public int time;
		
		public ANIMAHJONG_LOCK () {
			unlocked = 0;
			score = 0;
			time = 0;
		}
		
		public void clear() {
			unlocked = 0;
			score = 0;
			time = 0;
		}
		
		public void copyOf (ref ANIMAHJONG_LOCK toCopy) {
			unlocked = toCopy.unlocked;
			score = toCopy.score;
			time = toCopy.time;
		}
		
    };

    // Represents the savegame data (persistent data).
    public class SAVEGAME
    {
        public int animalsSaved; // used animals in total saved in treasure level
        public int typesSaved; // used animals types saved in treasure level

        public uint[] treasures = new uint[9];//enables 9 bits => max 9 worlds (currently not needed)

        public int freemodeHiscore;
        public int lastWorld;
        public int lastStage;
        public int totalScore;
        /// <summary>
        /// 125 entries, 5 × 25. The constructor fills each one.
        /// </summary>
        public LOCK[] levellocks = new LOCK[5 * 25];
        public ANIMAHJONG_LOCK[] animahjong_levellocks = new ANIMAHJONG_LOCK[20]; // can hold five worlds with four stages to save records

        public int[] hintsDisplayed = new int[23];
        
        // shop
        public int currentCurrency;
        public int[] articles = new int[6];
        public int[] articlesAM = new int[6];
        
        // lives
        public int lives;
        
        public int[] unlockedWorlds = new int[6];
        
        public int dinoParts;
        
        public int boxesTouched;

        /// <summary>
        /// Array elements of a class type start as null, so these loops create a lock for every
        /// slot. copyOf calls copyOf on each element and relies on this.
        /// </summary>
        public SAVEGAME()
        {
            int i;
            for (i = 0; i < 5 * 25; i++ ) levellocks[i] = new LOCK();
            for (i = 0; i < 20; i++) animahjong_levellocks[i] = new ANIMAHJONG_LOCK();
        }
        
        /// <summary>
        /// Copies into this object's existing arrays without reallocating, so every array in toCopy
        /// must be at least as long as the loops read and its lock slots must be filled.
        /// </summary>
        public void copyOf (ref SAVEGAME toCopy) {
			animalsSaved = toCopy.animalsSaved;
			typesSaved = toCopy.typesSaved;
			for(int i=0; i < 9; i++) treasures[i] = toCopy.treasures[i];
			freemodeHiscore = toCopy.freemodeHiscore;
			lastWorld = toCopy.lastWorld;
			lastStage = toCopy.lastStage;
			totalScore = toCopy.totalScore;
			for(int i=0; i < 5*25; i++) {
				levellocks[i].copyOf(ref toCopy.levellocks[i]);	
			}
			for(int i=0; i < 20; i++) animahjong_levellocks[i].copyOf(ref toCopy.animahjong_levellocks[i]);
			// The bound is Game.HINT_MAX, not the array length, so HINT_MAX must not exceed 23.
			// Entries at or above HINT_MAX keep their old values.
			for(int i=0; i < Game.HINT_MAX; i++) hintsDisplayed[i] = toCopy.hintsDisplayed[i];
			currentCurrency = toCopy.currentCurrency;
			// articles, articlesAM and unlockedWorlds all have six entries, so one loop copies all
			// three.
			for(int i=0; i < 6; i++) {
				articles[i] = toCopy.articles[i];
				articlesAM[i] = toCopy.articlesAM[i];
				unlockedWorlds[i] = toCopy.unlockedWorlds[i];
			}
			lives = toCopy.lives;
			dinoParts = toCopy.dinoParts;
			boxesTouched = toCopy.boxesTouched;
		}
			
    }
	
    // Gobbel popup.
	public class POPUP {
		
		private bool active;
		private int type;
		private string line1;
		private string line2;
		private string line3;
		private string answerCancel;
		private string answerOk;
		
		// Types:
		// 0: info
		// 1: one answer
		// 2: yes/no
		
		private int lastResult;
		/// <summary>
		/// Every field starts inactive, empty and zero.
		/// </summary>
		public POPUP () {
			active = false;
			type = 0;
			line1 = null;
			line2 = null;
			line3 = null;
			answerCancel = null;
			answerOk = null;
			lastResult = 0;
		}
		


		public bool isPopupActive() {
			return active;
		}

		public void close() {
			active = false;
		}
	
		/// <summary>
		/// The body is empty, so this call draws nothing.
		/// </summary>
		public void draw() {}

	}
	
	public class CLAIMED {
        public int rateMe;
        public int sendToFriend;
        public int likeUs;
        public int checkOpenfeint;
		
		public CLAIMED () {
			rateMe = 0;
			sendToFriend = 0;
			likeUs = 0;
			checkOpenfeint = 0;
		}
		
		/// <summary>
		/// Copies the four counters by value. toCopy must not be null.
		/// </summary>
		public void copyOf(ref CLAIMED toCopy) {
			rateMe = toCopy.rateMe;
			sendToFriend = toCopy.sendToFriend;
			likeUs = toCopy.likeUs;
			checkOpenfeint = toCopy.checkOpenfeint;
		}
				
	};
	
	public class EXTRAS {
		public int unlocked;
		public int[] data1 = new int[16];
		public int unlockedAnimahong; // each world has its own animahong game with 5 levels
		public int[] unlockedAnimals = new int[64]; // map animals per world => at least 12 should be enough
		public int[] worldsProgress = new int[6];
		public int[] worldsFinished = new int[6];
		public int unlockedPuzzleMode;
		public int unlockAll;
		public CLAIMED claimedItems;
		public int getFeatured;
		
		/// <summary>
		/// claimedItems stays null here. clear or copyOf must run before it is read, since both
		/// assign a new CLAIMED.
		/// </summary>
		public EXTRAS() {
		}
		/// <summary>
		/// Replaces claimedItems with a fresh CLAIMED instead of zeroing the old one, so anything
		/// else holding the old reference keeps its values.
		/// </summary>
		public void clear () {
			for(int i=0; i < 16; i++) {data1[i] = 0;}
			unlocked = 0;
			unlockedAnimahong = 0;
			unlockedPuzzleMode = 0;
			unlockAll = 0;
			getFeatured = 0;

			for(int i=0; i < 64; i++) {unlockedAnimals[i] = 0;}
			claimedItems =  new CLAIMED();
			for(int i=0; i < 6; i++) {worldsFinished[i] = worldsProgress[i] = 0;}					
		}

		/// <summary>
		/// Copies every field. claimedItems becomes a new CLAIMED filled from extras.claimedItems,
		/// so the two objects never share it, and extras.claimedItems must not be null.
		/// </summary>
		public void copyOf(ref EXTRAS extras)
		{

			for (int i = 0; i < 16; i++) { data1[i] = extras.data1[i]; }
			unlocked = extras.unlocked;
			unlockedAnimahong = extras.unlockedAnimahong;
			unlockedPuzzleMode = extras.unlockedPuzzleMode;
			unlockAll = extras.unlockAll;
			getFeatured = extras.getFeatured;

			for (int i = 0; i < 64; i++) { unlockedAnimals[i] = extras.unlockedAnimals[i]; }
			claimedItems = new CLAIMED();
			claimedItems.copyOf( ref extras.claimedItems);
			for (int i = 0; i < 6; i++) { worldsFinished[i] = extras.worldsFinished[i]; worldsProgress[i] = extras.worldsProgress[i]; }

		}
	};
	
	public class ANIMAHJONG_LEVEL {
		public short width;
		public short height;
		/// <summary>
		/// All 32 counts start at zero. The constructor sets only the size.
		/// </summary>
		public int[] animalCount = new int[32];
		
		public ANIMAHJONG_LEVEL(short w, short h) {
			width = w;
			height = h;
		}
	};

    // Represents data for popup control
	public class POPUP_CONTROL {

		/// <summary>
		/// draw gives type 1 one OK button and type 2 a no and a yes button. Any other value shows
		/// only the text.
		/// </summary>
		public int type;
		/// <summary>
		/// Bit field: 0x01 means answered and the other bits hold the answer. draw records 2 for OK
		/// or yes and 4 for no.
		/// </summary>
		public int status;
		public int	data;
		/// <summary>
		/// Shop page restored when an answer is given. It is 0 when no shop was showing at show
		/// time.
		/// </summary>
		public int lastShop;
		public string line1;
		public string line2;
		public string line3;
		public string line4;
		public string line5;
		public string line6;
		

		public POPUP_CONTROL () {
			type = 0;
			status = 0;
			data = 0;
			line1 = null;
			line2 = null;
			line3 = null;
			line4 = null;
			line5 = null;
			line6 = null;

		}

		/// <summary>
		/// ORs rather than assigns, so earlier bits remain until clear. Answering no gives 4 | 1 =
		/// 5.
		/// </summary>
		public void setAnswer(int ans) {
			status |= ans;
			status |= 0x01;

		}
	
		public bool isAnswered() {
			// Tests only the 0x01 flag, so any recorded answer makes this true.
			int result = status & 0x01;
			if( result == 0 ) return false;
			else return true;
		}

		public bool isAnswer(int answer) {
			// True if any bit of answer is set. With status 5, isAnswer(4) is true and isAnswer(2)
			// is false. Passing 1 tests the answered flag.
			int result = status & (answer);
			if( result == 0 ) return false;
			else return true;
		}

		/// <summary>
		/// Resets only type and status, keeping the lines, data and lastShop. Because setAnswer
		/// ORs, clear must run between popups or an earlier answer still reads as set.
		/// </summary>
		public void clear() {
			type = 0;
			status = 0;
		}
		
		public bool isData(int d) {
		   // Exact comparison with the tag stored by show, which lets a caller tell which popup an
		   // answer belongs to.
		   if(data == d)return true; else return false;		
		}
		
		/// <summary>
		/// Stores the text and tag, then routes the popup through the shop screen. show leaves
		/// status unchanged, so clear must come first for isAnswered to reflect this popup.
		/// </summary>
		public void show(int t, string l1, string l2, string l3, string l4, string l5, string l6, int d, int inPause) {
			type = t;
			line1 = l1;
			line2 = l2;
			line3 = l3;
			line4 = l4;
			line5 = l5;
			line6 = l6;
			data = d;
            // An open shop's current page is saved in lastShop before it is hidden, so an answer
            // in draw can send it back to that page.
            if (AppMain.game.isShopShowing())
            {
                lastShop = AppMain.game.shopThisPage;
                AppMain.game.shopNextPage = 64; // popup page
                AppMain.game.hideShop();
            }
            else
            {
                lastShop = 0;
                AppMain.game.shopThisPage = 64; // popup page
                AppMain.game.shopNextPage = 64;
                // With no shop open, both page fields are set to 64 before showShop, and inPause
                // is passed straight through.
                AppMain.game.showShop(inPause);
			}

		}

		public void draw(float cx, float cy, float w, float h) {
			int lineHeight = 50;
			// The first line is drawn at cy - 200 and each next one 50 lower. With cy = 400 the
			// six lines sit at 200, 250, 300, 350, 400 and 450.
			int Ypos = (int)cy - 100;
			
		  AppMain.game.DrawFONTOutline (ref AppMain.game.Font54, ref line1, cx, Ypos - 100, 1.0f, 1.0f, ref AppMain.game.fullCol); 
		  AppMain.game.DrawFONTOutline (ref AppMain.game.Font54, ref line2, cx, Ypos - 100 + lineHeight, 1.0f, 1.0f, ref AppMain.game.fullCol); 
		  AppMain.game.DrawFONTOutline (ref AppMain.game.Font54, ref line3, cx, Ypos - 100 + lineHeight * 2, 1.0f, 1.0f, ref AppMain.game.fullCol); 
		  AppMain.game.DrawFONTOutline (ref AppMain.game.Font54, ref line4, cx, Ypos - 100 + lineHeight * 3, 1.0f, 1.0f, ref AppMain.game.fullCol); 
		  AppMain.game.DrawFONTOutline (ref AppMain.game.Font54, ref line5, cx, Ypos - 100 + lineHeight * 4, 1.0f, 1.0f, ref AppMain.game.fullCol); 
		  AppMain.game.DrawFONTOutline (ref AppMain.game.Font54, ref line6, cx, Ypos - 100 + lineHeight * 5, 1.0f, 1.0f, ref AppMain.game.fullCol); 
		  
		  // All four components of the shared thisCol are set to 1.0f before any button is drawn.
		  AppMain.game.thisCol.x = AppMain.game.thisCol.y = AppMain.game.thisCol.z = AppMain.game.thisCol.w = 1.0f;
			if(type == 1) { // confirm only
				// The OK button is centered at cx and sits at cy + h/2. When drawBigButton returns
				// true, answer 2 is recorded, the confirm sound plays unless disabled, and the
				// shop's next page goes back to lastShop before hiding.
				if(AppMain.game.drawBigButton(4, cx, cy+h/2, 1, 0 )) { // ok
			        setAnswer(2);
			        if(!AppMain.game.settings.soundsDisabled) AppMain.game.limePlaySound (ref AppMain.game.sfxs[Game.SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
                    AppMain.game.shopNextPage = lastShop;
                    AppMain.game.hideShop();
				}
			}
			else if (type == 2) { // yes/no
						
				// No sits 24 inside the left edge and yes 24 inside the right edge. With cx = 480
				// and w = 600 they are at x = 204 and x = 756.
				if(AppMain.game.drawBigButton(5, cx-w/2 + 24, cy+h/2, 1, 0 )) { // no
			        setAnswer(4);
			        if(!AppMain.game.settings.soundsDisabled) AppMain.game.limePlaySound (ref AppMain.game.sfxs[Game.SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
                    AppMain.game.shopNextPage = lastShop;
                    AppMain.game.hideShop();
				}
				// Both buttons are tested in the same frame, and their branches differ only in the
				// answer bit they record.
				if(AppMain.game.drawBigButton(0, cx+w/2 - 24, cy+h/2, 1, 0 )) { // yes
			       setAnswer(2);
			       if(!AppMain.game.settings.soundsDisabled) AppMain.game.limePlaySound (ref AppMain.game.sfxs[Game.SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
                   AppMain.game.shopNextPage = lastShop;
                   AppMain.game.hideShop();
				}
			}
		}
		

	}


}
