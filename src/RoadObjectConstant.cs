/*
 * Holds static lookup tables that describe placements of road objects, and nothing else: there are
 * no methods, only public static fields that other code reads by index. Each table is a jagged
 * array of rows, and each row is a flat float record laid out by the index legend above
 * DEFAULT_DIST; rows have either five or nine entries. The tables are gathered into groups A to E,
 * and the groups are gathered into ROAD_OBJCTS_ALL. Two name arrays hold 13 and 3 entries, and
 * their index ranges match the values found in row columns 0 and 5. All of this is built once,
 * when the static field initializers run in textual order, and from then on it is shared, mutable
 * state.
 */
using UnityEngine;

/// <summary>
/// Every member is a static field, so the class carries no per-instance data. Static field
/// initializers run top to bottom, which means a field may only read fields declared above it.
/// DEFAULT_DIST comes first because the tables read it, and the group arrays come last because they
/// collect the tables.
/// </summary>
public class RoadObjectConstant  {

    // 0: dyn block
    // 1: stk block
    // 2: res height
    // 3: obj1 type
    // 4: obj2 type
    // 5: friend1 type
    // 6: friend2 type
    // 7: super size block
    // 8: relative distance
    public static float[] DEFAULT_DIST = {33, 24.0f, 20.0f, 30, 28};
    /// <summary>
    /// Has 13 rows; rows 8 and 13 stop at index 4, so they have no columns 5 to 8. Row 2 and row 3
    /// store -DEFAULT_DIST[0], which evaluates to -33 once, during initialization. Later writes to
    /// DEFAULT_DIST do not change it, because the float is copied into the row. Column 0 takes the
    /// values 0, 1, 2, 7 and 8 in this table.
    /// </summary>
    public static float[][] ROAD_OBJCTS_A1 = {
        new float[] {0, 0, 0, 0,   1, 1, 0, 1,  -10}, 
        new float[] {2, 0, 0, 0,   1, 1, -1,1,  -DEFAULT_DIST[0]}, 

        new float[] {0, 0, 0, 0,   1, 2, -1,0,   -DEFAULT_DIST[0]}, 
        new float[] {0, -1,0, 0,   1, 2, 0, 0,   0.0f}, 

        new float[] {0, 0, 0, 2,   0, 0, -1, 1,   0}, 
        new float[] {0, 1, 0, 0,   1, 0, 0, 1,   15}, 

        new float[] {0, 0, 0, 2,   0, 0, 1, 1,   0}, 
        new float[] {0, -1,0, 0,   1}, 

        new float[] {7, -0.35f,0,0,   1, 1, 0, 0.5f,   0}, 
        new float[] {2, 1, 0, 0,   1, 0, -1,1,   0}, 


        new float[] {8, -0.5f,0, 0,   1, 0, -1,1,  -15},
        new float[] {1, 1, 0, 0,   0, 2, 1, 0,    0}, 


        new float[] {7, -0.5f,0, 0,   1}
    };


    /// <summary>
    /// Has 16 rows, which are paired by blank lines in the source. Column 3 falls across the first
    /// six rows from 5 to 4 to 3 and then to 0. The final row carries the largest column-8 value in
    /// this table, 30. Any row with only five entries throws IndexOutOfRangeException when index 5
    /// or above is read, so a reader must check Length before using columns 5 to 8.
    /// </summary>
    public static float[][] ROAD_OBJCTS_A2 = {
        new float[] {0, 0, 0, 5,  1, 1, 0, 1,  -5}, 
        new float[] {11, -1, 0, 0,  0},

        new float[] {0, 1, 0, 5,  1, 2, 0, 0,  5}, 
        new float[] {2, 0, 0, 4,   1}, 

        new float[] {0, 1, 0, 3,  1, 1, 0, 1,  3}, 
        new float[] {1 , -1, 0, 0,   1, 2, -1, 0,    0}, 

        new float[] {0, -1, 0, 0,   0, 0, 0, 1,    -15}, 
        new float[] {0, 1, 0, 0,   1}, 

        new float[] {2, 0, 0, 0,   1, 2, 0, 0,   0}, 
        new float[] {0, -1, 0, 0,   0}, 

        new float[] {0, 1, 0, 0,   1}, 
        new float[] {0, -1, 0, 0,   0, 1, 0, 1,    0},

        new float[] {0, 1, 0, 0,   1}, 
        new float[] { 1, -1, 0, 0,   0},

        new float[] {1, 0, 0, 0,   0, 0, 0, 1,   8},
        new float[] {1, 1, 0, 0,   1, 1, 1, 1,   30}

    };

    /// <summary>
    /// Has 15 rows. Row 6 pairs column 0 value 10 with column 1 value -1.8f, and row 12 pairs
    /// column 0 value 4 with -0.7f; these fractional column-1 values sit alongside the -1, 0 and 1
    /// used elsewhere. The last four rows all share column 3 = 15, and the two of them with nine
    /// entries also use 15 in column 8.
    /// </summary>
    public static float[][] ROAD_OBJCTS_A3 = {
        new float[] {0, -1, 0, 5,   1, 1, 0, 1,    -2}, 
        new float[] {0, 1, 0, 5,   1, 1, -1,1,   5}, 

        new float[] {0, -1, 0 , 4,  0}, 
        new float[] {1, 0,  0, 4,  1, 2, 0, 0,  4},
        new float[] {0, 1,  0, 3,   1}, 
        new float[] {10,-1.8f, 0,  0, 0}, 
        new float[] {2, 1, 0, 0,   1,2, 1, 0, 0}, 
        new float[] {0, -1, 0, 0,   0, 0, 0, 1,    -5}, 

        new float[] {0, 1,  0,  0,   1}, 
        new float[] {2,  0, 0, 0,   1, 1, 1, 1,   0},
        new float[] {0, 1, 0, 0, 1,   2, 0, 0,   0}, 
        new float[] {4, -0.7f, 0, 15,   1, 1, -1,0.5f,   15},
        new float[] {1, -1, 0, 15,  0, 2, -1, 0,   15},
        new float[] {0, 0, 0, 15,   0},
        new float[] {1, 1, 0, 15,   1}
    };

    /// <summary>
    /// Has 16 rows. Column 3 runs 7, 7, 5, 5, 4, 2, then drops to -10 and -15 before returning to 0
    /// and -2, so this column takes negative values as well as positive ones. C# accepts the
    /// trailing comma after the last row, and it does not add an extra row. Row 9 carries column 8
    /// = 40, the largest column-8 value in any table.
    /// </summary>
    public static float[][] ROAD_OBJCTS_A4 = {
        new float[] {0, -1, 0, 7,   0},
        new float[] {0, 1, 0, 7,   1, 1, 0, 1,   2}, 
        new float[] {0, -1, 0, 5,   0}, 
        new float[] {1, 0, 0, 5,   1, 2, 0, 0,    5},
        new float[] {0, 0, 0, 4,   1},
        new float[] {0, 0, 0, 2,   1},
        new float[] {1, -1, 0, -10,   0}, 
        new float[] {1, 0, 0, -10,    1, 2, 0, 0,   -10},
        new float[] {0, -1, 0, -15,   0, 0, -1,1,   40}, 
        new float[] {0, 0, 0, -15,  1},
        new float[] {0, 0, 0, -15,  1, 2, 1, 0,   -15},
        new float[] {1, 0, 0, 0,   1, 2, 0, 0,   0},
        new float[] {1, 0, 0, 0,  0},
        new float[] {0, 1, 0, 0,   1},
        new float[] {9, -1, 0,  -2,   0},
        new float[] {0, -1, 0, 0,  1, 1, 0, 1,  0},
    };


    /// <summary>
    /// Has 26 rows. Rows 12 and 22 are `new float[5]`, which the runtime fills with five zeros, so
    /// they read exactly like {0,0,0,0,0}. Rows 10 and 11 are a pair with column 0 = 10 and
    /// mirrored column 1 values of -1.8f and 1.8f. The trailing commas inside those two
    /// initializers add no elements.
    /// </summary>
    public static float[][] ROAD_OBJCTS_B1 = {
        new float[] {0,0, 0,  2,  0,  0,  1, 1,   0}, 

        new float[] {0, -1, 0, 4,  1,  2,  -1, 0,  -15}, 
        new float[] {3,   0,  0,   0,  1,  2,  0,   0,   0}, 
        new float[] {2,  1,  0,   0,  0, 2,  0,  0, 0}, 
        new float[] {1,  -1,  0,   0,  1},

        new float[] {1, 0,  0,  0, 0},
        new float[] {1,  -1,  0, 0, 0},
        new float[] {0,  1,  0, 0, 1, 2, -1, 0, 0},
        new float[] {8, -0.5f,  0, 2, 1},

        new float[] {10, -1.8f,  0,  0,  0,  },
        new float[] {10,  1.8f,  0,  0,  1, },
        new float[5],
        new float[] {1,  -1,  0, 0, 0},

        new float[] {1, 1,  0, 0, 1, 2,  -1, 0,  0},
        new float[] {1, -1,  0, 0, 0},
        new float[] {0,  0,  0, 0, 1, 1, 1,  1,  0 },
        new float[] {0, 1,  0, 0, 1},

        new float[] {2,  0,  0, 0, 1, 2,  -1,  0,  0},
        new float[] {11,0,  0, 0, 0 },
        new float[] {0, 1, 0, 0, 1},
        new float[] {1,  -1, 0,  0, 0 },
        new float[5],

        new float[] {0, 1, 0, -2, 1},
        new float[] {0, -1,  0,  0, 0},
        new float[] {4, 0.4f,  0, 0 , 1, 1, 0, 0.5f, 0},
        new float[] {8,  0.5f, 0, 0, 0, }

    };

    /// <summary>
    /// Has 22 rows, three of which are `new float[5]` all-zero rows. The later rows read
    /// DEFAULT_DIST[1], which is 24, so column 3 holds 24 and DEFAULT_DIST[1] + 15 holds 39. One
    /// nine-element row also places 24 in column 8. These sums are computed once, when the table
    /// initializes.
    /// </summary>
    public static float[][] ROAD_OBJCTS_B2 = {
        new float[] {9, 0, 0,  14, 1,  1, -1, 1,  0}, 

        new float[] {0, -1, 0, 0,  1,  1, 1,  1,  0},  
        new float[] {5, 0,  0,  16,   0,  },
        new float[] {6, -0.5f,  0,  20,  1, },
        new float[] {2, 1, 0,    4,  1,  2,  0, 0, 4},  
        new float[] {1, -1, 0,  0,  0,  2,  -1, 0,  0 },  

        new float[] {0, 1, 0, 0,   1},
        new float[5],
        new float[] {0, 1, 0, 0,  1, 0,  -1,1,  0}, 
        new float[5],

        new float[] {0, -1, 0,  0,  1, 0,  1, 1, 0},
        new float[5],
        new float[] {0, 1, 0, 0,  1, 0, -1, 1,  0},
        new float[] {6, -0.5f,  0, 20,  1, 0, 1, 1, 6 },

        new float[] {0, -1, 0,  15,  0,  },
        new float[] {1,  0,  0, 15,  1, 2, 0, 0, 15},
        new float[] {0, 0, 0,  DEFAULT_DIST[1],   0 },
        new float[] {0, 1, 0,  DEFAULT_DIST[1],  1, },
        new float[] {0, 0, 0,  DEFAULT_DIST[1],   1,   1,1,1, DEFAULT_DIST[1]}, 
        new float[] {11, -1, 0, DEFAULT_DIST[1] + 15,  0 },
        new float[] {10, 1.8f, 0, DEFAULT_DIST[1] + 15,  0 },
        new float[] {11, 0,  0,  DEFAULT_DIST[1],  1 } 
     

    };

    /// <summary>
    /// Has 19 rows. Column 0 = 10 appears in three mirrored pairs, with column 1 set to -1.8f and
    /// then 1.8f; each pair shares the same column 3 value (0, 3 and 4). The trailing comma after
    /// the last row adds nothing, so the table ends with the row whose column 0 is 4.
    /// </summary>
    public static float[][] ROAD_OBJCTS_B3 = {
        new float[] {0, -1, 0,  0,  1, 1, 0, 1,  0}, 
        new float[] {10, -1.8f, 0, 0, 0,},
        new float[] {10,1.8f,0,0, 1},
        new float[] {2, 1,0,0,1, 2,0,0,0}, 
        new float[] {0, -1,0, 0 , 0}, 

        new float[] {0, 0, 0, 2, 1}, 
        new float[] {10, -1.8f, 0, 3, 0,  0, 0,1,3},
        new float[] {10, 1.8f, 0 ,3, 1},
        new float[] {0, 0, 0, 5, 1},
        new float[] {6, -0.5f, 0, 19,1, 1,1,1,5}, 

        new float[] {0, 0, 0, -5, 1},
        new float[] {0, -1, 0, 0,0},
        new float[] {1, 0, 0, 0, 1, 2,0,0,0},
        new float[] {2, 0, 0, 0, 1, 2,0,0,0},
        new float[] {9,1,0,-2, 0  },
        new float[] {0,1,0,0,  1,2, -1, 0,0}, 
        new float[] {10,-1.8f,0, 4,0},
        new float[] {10,1.8f,0, 4,1,  1,0,1,4}, 

        new float[] {4, -0.7f, 0, 0, 1, 1, -1, 0.5f, 0},


    };

    /// <summary>
    /// Has 21 rows. With DEFAULT_DIST[1] = 24, column 3 takes 24, 24 + 2 = 26, 24 + 5 = 29 and 24 +
    /// 14 = 38, and several nine-element rows repeat 24 in column 8. Column 0 = 7 appears with
    /// column 1 values -0.35f and 0.65f, which lie exactly 1.0 apart; the same two values recur in
    /// A1, C2, D1, D2, B6 and E2.
    /// </summary>
    public static float[][] ROAD_OBJCTS_B4 = {
        new float[] {2,1,0, 0,  1,  2, 0,0,0 },
        new float[] {0,0,0,  3,   0 }, 
        new float[] {2,0,0,  0,   1,  2, -1, 0,  0 },  

        new float[] {11,-1,0, 10,  0 }, 
        new float[] {6,-0.5f,0, 19,   1 }, 
        new float[] {1,0,0, 10,   0,  2, 0,0,10 }, 
        new float[] {0,1,0, 10,   1}, 
        new float[] {0,-1,0, DEFAULT_DIST[1]+2,  0},  
        new float[] {0,0,0, DEFAULT_DIST[1],  1,   0,1,1,DEFAULT_DIST[1] },
        new float[] {7, -0.35f, 0, DEFAULT_DIST[1],  1,   1, 0, 0.5f, DEFAULT_DIST[1]}, 
        new float[] {7, 0.65f, 0, DEFAULT_DIST[1],  1,   1, 1, 0.5f, DEFAULT_DIST[1]}, 

        new float[] {5, -1,0, DEFAULT_DIST[1] + 14, 0},
        new float[] {10,1.8f,0,  DEFAULT_DIST[1]+5,0},
        new float[] {5,0,0, DEFAULT_DIST[1] + 14,  1},
        new float[] {0,-1,0, DEFAULT_DIST[1],  0},

        new float[] {1, 0, 0,  DEFAULT_DIST[1],  0, },
        new float[] {1,1,0, DEFAULT_DIST[1],  1, 2,0,0,DEFAULT_DIST[1]}, 
        new float[] {2,1,0, DEFAULT_DIST[1],  1,  2,-1,0,DEFAULT_DIST[1] }, 
        new float[] {1,0,0, DEFAULT_DIST[1],  1, 2,0,0, DEFAULT_DIST[1] }, 
        new float[] {5, 0, 0,  DEFAULT_DIST[1] + 14,  1 },
   
        new float[] {7, -0.35f, 0, DEFAULT_DIST[1],  1, 1, 0, 0.5f, DEFAULT_DIST[1]}, 
   
    };

    /// <summary>
    /// Has 19 rows, including three `new float[5]` all-zero rows. Column 3 is 0 in every row except
    /// rows 3 and 5, which hold 2. Row 11 is the first in the B tables to use column 0 = 12, the
    /// highest value that column takes anywhere.
    /// </summary>
    public static float[][] ROAD_OBJCTS_B5 = {
        new float[] {1, 0, 0 , 0, 1,  2, 0, 0, 0}, 
        new float[5],
        new float[] {11, 1, 0, 2, 1, 0, -1, 1, 0 }, 
        new float[5], 
        new float[] {0, -1, 0, 2, 1, 0, 1, 1, 0 }, 

        new float[] {7, -0.35f, 0, 0, 1,  1, 0, 0.5f, 10}, 

        new float[] {4, 0.3f, 0, 0,   1},
        new float[] {2, 1, 0, 0,  1, 2, 0, 0, 0 }, 
        new float[] {2, 0,0, 0, 1, 2, -1, 0, 0  }, 
        new float[] {2, 1,0,0, 1, 2, 0, 0, 0}, 
        new float[] {12, 0, 0,0, 1, 2, 1,0, 0},
        new float[] {0, -1, 0,0, 0 },
        new float[] {1, 0,0,0, 1, 2, 0, 0, 0}, 
        new float[5], 
        new float[] {1, 1,0,0, 1, 2, 1, 0, 0}, 
        new float[] {0, -1, 0 ,0 ,0},
        new float[] {0, 0, 0,0, 1},
        new float[] {4, 0.3f, 0, 0, 1 }, 
        new float[] {2, 1,0,0, 1, 2,0,0,0 }, 

    };

    /// <summary>
    /// Sits at index 6 of ROAD_OBJCTS_B, after B6, even though it is declared above B6. Position in
    /// ROAD_OBJCTS_B depends only on the order inside that initializer, not on where a field is
    /// declared. The opening rows carry negative column 8 values of -10 and -15, and rows 1 to 4
    /// are mirrored pairs on column 1.
    /// </summary>
    public static float[][] ROAD_OBJCTS_B7 = {
        new float[] {11, -1, 0, 0, 0,   1, -1, 1,   -10 },
        new float[] {11,  0, 0, 0, 1,   1, 0, 1,    -10 }, 

        new float[] {10, -1.8f, 0, 0, 0,  1, -1, 1, -15 },
        new float[] {10, 1.8f, 0,  0,  1,  1, 0, 1,    -15 },

        new float[] {8, 0.5f, 0, 15, 1,  2, -1, 0,  8},
        new float[] {9, 0, 0, -13, 0 }, 

        new float[] {10, -1.8f, 0, 5, 0,  0, -1, 1,  12},
        new float[] {10, 1.8f, 0, 10, 1 },

        new float[] {10, -1.8f, 0, 0, 0,  0, -1, 1,  10}, 
        new float[] {10, 1.8f, 0, 10, 1,  0, 1,  1,   -5},

        new float[] {10, -1.8f, 0, 0, 1},
        new float[] {9, 0, 0, 0, 1},
        new float[] {12, 0, 0, 0, 1, 2, 1, 0, 0},
        new float[] {0, -1, 0, 0, 0 }, 
        new float[] {0, 0, 0, 0, 1, 1, 1, 1, 0 }, 

        new float[] {11, -1, 0, 0, 0 }, 
        new float[] {11, 1, 0, 0, 1 }, 
        new float[] {12, 0, 0, 0, 0 }, 
        new float[] {0, -1, 0, 2, 1 },
        new float[] {11, 1, 0, 0, 1,  1, 0, 1, 0}, 
        new float[] {9, 0, 0,  26, 1},
    };

    /// <summary>
    /// Has 26 rows. Column 0 = 5 and column 0 = 6 almost always come with column 3 = 14; one row
    /// uses 16 instead. Every other row keeps column 3 at 0. Row 17 pairs column 0 = 4 with column
    /// 1 = -0.65f, which is the only use of that value.
    /// </summary>
    public static float[][] ROAD_OBJCTS_C1 = {
         new float[] {2, 1, 0,  0,  1,   1, -1, 1,  0}, 
         new float[] {5, 0, 0,  14, 0},
         new float[] {5, -1, 0,  14, 1},
         new float[] {2, 0, 0,  0,  1},
         new float[] {0, 0, 0,  0,  1,  0, -1, 1,  5}, 

         new float[] {6, 0.5f, 0,  14, 1 },
         new float[] {5, 1, 0, 14, 0},
         new float[] {5, -1, 0, 14, 0},
         new float[] {1, 0, 0, 0, 1, 2, 0, 0, 0 }, 
         new float[] {1, -1, 0, 0, 0}, 

         new float[] {6, 0.5f, 0, 14, 1 }, 
         new float[] {3, 0, 0, 0, 1, 2, 0, 0, 0 }, 
         new float[] {11, 0, 0 , 0,  1},
         new float[] {5, 1, 0,   14,   0,   0, 0, 1, 0}, 
         new float[] {5, -1, 0,  14,  1},


         new float[] {0, 1, 0, 0,   0}, 
         new float[] {4, -0.65f, 0, 0,  1, 1,-1,0.5f,0},
         new float[] {5, -1, 0 , 14,  0},
         new float[] {2, 1, 0, 0,   1 },
         new float[] {5, -1,0, 14,   0},

         new float[] {6, 0.5f, 0, 14, 1 },
         new float[] {5, 0, 0, 16, 0},
         new float[] {10, -1.8f, 0, 0, 0 },
         new float[] {5, 1, 0, 14, 1},
         new float[] {1, 1, 0, 0, 1,  2, 1, 0, 0}, 

         new float[] {8, -0.5f, 0, 0, 0, 1, 1, 1, 5 }, 




    };

    /// <summary>
    /// Has 30 rows, and most of them use column 0 = 5 with column 3 = 14. DEFAULT_DIST[2] is 20, so
    /// DEFAULT_DIST[2] + 20 gives 40 in two rows and DEFAULT_DIST[2] alone gives 20 in the last
    /// two. Column 3 here reaches 36, 32 and 40.
    /// </summary>
    public static float[][] ROAD_OBJCTS_C2 = {
         new float[] {5, -1, 0, 14, 0},
         new float[] {5, 0, 0, 14, 1}, 
         new float[] {5, 0, 0, 14, 0,   1, -1, 1,  0}, 
         new float[] {5, 1, 0, 14, 1},
         new float[] {5,-1, 0, 14,  0,  1, 0, 1, 0}, 


         new float[] {5, 1, 0, 14, 1},
         new float[] {5, -1, 0, 14, 0},
         new float[] {5, 0, 0, 14,  0},
         new float[] {5, 1, 0, 14, 1},
         new float[] {6, 0.5f, 0, 14,1, 1, 0, 1, 12},
         new float[] {6, -0.5f, 0, 20, 1},
         new float[] {0, -1, 0, 0, 0 },
         new float[] {5, 0, 0, 14,  1 },

         new float[] {11, 1, 0, 0,   0}, 
         new float[] {2, 0, 0, 0,  1}, 
         new float[] {0, -1, 0, 4,   0}, 
         new float[] {7, 0.65f, 0, 0, 1, 2, 1, 0, 18}, 
         new float[] {0, -1, 0, 4,   0},
         new float[] {7, 0.65f, 0, 18, 1},
         new float[] {0, -1, 0, 18,  0}, 
         new float[] {0, 1, 0, 18,   1}, 
         new float[] {5, -1, 0, 36,  0 }, 
         new float[] {5, 0, 0, 32, 0, 0, 0, 1, 28} , 
         new float[] {5, 1, 0, 36, 1}, 
         new float[] {6, -0.5f, 0, DEFAULT_DIST[2] + 20, 1}, 
         new float[] {6, 0.5f, 0, DEFAULT_DIST[2] + 20, 1}, 
         new float[] {10, -1.8f, 0, DEFAULT_DIST[2], 1},
         new float[] {12, 0, 0, DEFAULT_DIST[2], 1}, 
    
    };

    /// <summary>
    /// Has 30 rows. Column 0 moves among 0, 1, 2, 5, 6, 9, 10, 11 and 12. Row 16 carries column 8 =
    /// -8 and row 17 carries -10, and a later nine-element row uses -14, so column 8 can be
    /// negative in the middle of a table as well as at its start.
    /// </summary>
    public static float[][] ROAD_OBJCTS_C3 = {
        new float[] {12, 0, 0, 0, 1  }, 
        new float[] {11,0,0, 0, 0 }, 
        new float[] {0, -1, 0, 0,  1}, 
        new float[] {12, 0, 0, 0, 1},

        new float[] {11, -1, 0, 0, 0},
        new float[] {11, 1,  0, 0, 1,   1, 0,  1, 0}, 
        new float[] {11, 0, 0, 0, 1 },
        new float[] {1, -1,  0,  0,  0,  2, -1, 0, 0},
        new float[] {1, 1,   0,  0,  1},
        new float[] {0, 0,   0,  0,  1},

        new float[] {0, -1, 0,  0,  0},
        new float[] {1, 0,  0,  0,  0,},

        new float[] {9, -1, 0, 10,  0}, 
        new float[] {10, 1.8f, 0,-2, 1}, 

        new float[] {1, -1, 0, 0,  0},
        new float[] {0, 0, 0, 0,  1, 2,1,0,-8 },

        new float[] {10, -1.8f, 0,  0, 0,  0, -1, 1, -10}, 
        new float[] {11, 1, 0, 0, 1},

        new float[] {11, 0, 0, 0, 1},
        new float[] {11, -1, 0, 0, 0},
        new float[] {0, 1, 0,   0,  1},
        new float[] {0, -1, 0,0,  0},
        new float[] {0, 0,0, 0, 1},

        new float[] {5, -1, 0, 12, 0}, 
        new float[] {6, -1, 0, 14, 0}, 
        new float[] {10, 1.8f, 0, 0, 1, 2, 1, 0, -14},
        new float[] {0, -1, 0, 0, 0}, 

        new float[] {0, 0, 0, 0, 1,  2, 1, 0, -5 },
        new float[] {2, 0, 0, 0, 1,  1, -1, 1, 10}, 
        new float[] {9, 1, 0, 8, 1}, 

    };

    /// <summary>
    /// Has 26 rows. The first two use column 0 = 7 with column 1 values 0.65f and -0.35f. Column 3
    /// ranges from -17 to 40 here. The column 0 = 5 rows, with column 1 values -1, 0 and 1, step
    /// through column 3 values 14, 20, 34, 40 and 24.
    /// </summary>
    public static float[][] ROAD_OBJCTS_D1 = {
        new float[] {7, 0.65f, 0, 0, 1 }, 
        new float[] {7, -0.35f, 0, 0, 1 }, 
    

        new float[] {11, 0, 0, -17, 0},
        new float[] {4, 0.3f, 0, 0, 1, 2, 1 ,0, -17}, 



        new float[] {5, 0, 0, 14,  0}, 
        new float[] {5, -1, 0, 20, 0 }, 
        new float[] {5, 1, 0, 20,  0},

        new float[] {5, 0, 0, 34, 0 }, 
        new float[] {5, -1, 0, 40, 0 }, 
        new float[] {5, 1, 0, 40, 1 }, 
        new float[] {5, 0, 0, 24, 1 }, 


        new float[] {6, -0.5f, 0, 14, 1, 0, 1, 1, 0 }, 
        new float[] {1, 1, 0,  0, 0, 0, 0, 1, -18}, 

        new float[] {8, -0.5f, 0, 0, 1 }, 
        new float[] {1, -1, 0, 0, 0, 2, -1, 0, 0}, 


        new float[] {6, 0.5f, 0, 14, 1 }, 
        new float[] {1,  1,  0,  0,  0, 2,  1, 0,  0},

        new float[] {6, -0.5f, 0 , 14, 1},
        new float[] {1, -1, 0, 0, 0,}, 
     
        new float[] {8, 0.5f, 0 , 0, 1 }, 
        new float[] {0, 0, 0, 0, 1, 0, -1, 1, 0},

        new float[] {1, 0, 0, -10, 0 }, 
        new float[] {0, -1, 0,-10,   0},
        new float[] {0, 1, 0, -10, 1}
    
    };

    /// <summary>
    /// Has 27 rows. Row 16 pairs column 0 = 10 and column 1 = -1.8f with column 3 = -10. Row 17 is
    /// a nine-element row that repeats column 3 = 10 in column 8. The final row places column 0 = 9
    /// at column 3 = 25.
    /// </summary>
    public static float[][] ROAD_OBJCTS_D2 = {
        new float[] {0, -1, 0, -3, 0},
        new float[] {2, 0, 0, 0,   0}, 
        new float[] {0, 0, 0, 10,  1,  0, -1, 1, 10}, 
        new float[] {0, 1, 0, 3,   0},

        new float[] {7, -0.35f, 0, 0, 1,   1, 0, 0.5f,0}, 
        new float[] {0, 1, 0, 3,   0},
        new float[] {0, -1, 0, 0,   0}, 
        new float[] {2, 1, 0, 0,   1}, 
        new float[] {0, -1, 0, 3,  0}, 
        new float[] {7, 0.65f, 0, 0, 1,  1, 1, 0.5f,0},

        new float[] {1, -1, 0, 5, 0,    2, -1, 0,  5}, 
        new float[] {0, 0, 0, 5,  0,  },
        new float[] {0, 1, 0, 8,  1,},
     

        new float[] {0, -1, 0, 10, 0},
        new float[] {0, 0,  0, 7, 0},
        new float[] {10, -1.8f, 0, -10, 0 },

        new float[] {2,1,0,10,1,  2,1,0,10}, 
        new float[] {0,1, 0, -3,  0}, 
        new float[] {4,-0.7f, 0, 0, 1,  1,-1,0.5f,0 }, 
        new float[] {3,0,0,0,1,  1,0,0.5f,0 },
        new float[] {5,-1,0,14,0},
        new float[] {5,1,0,14,0},

        new float[] {5,0,0,9,1},
        new float[] {0,-1,0,3,0},
        new float[] {1,0,0,0,0},

        new float[] {0,1, 0,0, 1},
        new float[] {9,0,0,25,0}
    };

    /// <summary>
    /// Has 38 rows, the longest table. One `new float[5]` all-zero row appears near the end. Column
    /// 3 moves between negative values (-10, -7, -5, -3) early on and 10 to 20 near the end. Row 17
    /// has column 8 = -2, paired with column 3 = 2.
    /// </summary>
    public static float[][] ROAD_OBJCTS_D3 = {
        new float[] { 1, 0, 0, 0, 0}, 
        new float[] { 0, -1, 0, 0, 1}, 
        new float[] { 2, 0, 0, -10, 0 }, 

        new float[] { 1, 0, 0, -7, 0}, 
        new float[] {0, -1, 0, -7,  1,  1, 0, 1, 0}, 

        new float[] { 5, 0 , 0, 4,  0 }, 
        new float[] { 5, -1, 0, 10, 0 }, 
        new float[] { 5, 1, 0, 10,  0 }, 
        new float[] { 5, 0, 0, 20,  0 }, 
        new float[] { 1, 1, 0, 15,  1 },

        new float[] {0, -1, 0, -5, 0 }, 
        new float[] {1, 0, 0, 0,  0 }, 
        new float[] {0, 1, 0, 0,  1 },
        new float[] {6, 0.5f, 0 ,14,  1,    2, -1, 0, 0}, 

        new float[] {0,-1,0,-3,  0  }, 
        new float[] {4, 0.3f,0,0,  0  }, 
        new float[] {4, 0.3f,0, 2,  1, 0, 0, 0.5f, -2}, 
        new float[] {0,1,0,-3, 0},
        new float[] {0,-1, 0,  0, 0 },


        new float[] {0, -1, 0, 2, 0 }, 
        new float[] {1, 0, 0, 0, 0 }, 
        new float[] {1,0,0,2,1, 2, 0, 0,0}, 

        new float[] {0, 1, 0,0, 0}, 
        new float[] {2, 0, 0, 0, 0},
        new float[] {0,-1,0, 2, 0},

        new float[] {2, 1, 0, 2,1, 2, 0, 0,   0},
        new float[] {0, 1, 0, 0, 0}, 
        new float[] {1, -1, 0, 0, 0}, 
        new float[] { 1,0,0 , 10,  0},
        new float[] { 1,1,0,  20, 0,  2,1, 0, 20 },

        new float[] { 0, -1, 0, 20, 1},
        new float[] { 1, 0, 0, 10, 0},
        new float[] {0,1,0, 20, 0},

        new float[] {1, -1, 0,20, 1},
        new float[5],

        new float[] { 0, -1, 0,10, 0 },
        new float[] { 0, 1, 0 ,10, 0},
        new float[] { 0, 0, 0, 20, 1, 1,0,1, 10} 

    };

    public static float[][] ROAD_OBJCTS_B6 = {
        new float[] { 11, 0, 0,0, 0},
        new float[] {11, -1, 0, 0, 1}, 
        new float[] {11, 0, 0, 0, 0},
        new float[] {11, 1, 0, 0,  1, 1, -1, 1, 0},

        new float[] {0 ,1,0, 0, 0},
        new float[] {0,-1,0,0,  1},
        new float[5],
        new float[] {0,1,0,-2, 1,1,-1,1,0},
        new float[] {0,-1,0,0, 0},

        new float[] {0,0,0,-2,0},
        new float[] {2,1,0,0,1},
        new float[] {0,1,0,-2,  0},
        new float[] {4, -0.7f,0,0,1 },
        new float[] {0,-1,0,2, 0},

        new float[] {4,0.3f,0,0,  1 ,0,0,0.5f, -3},
        new float[] {0,-1,0,8, 0 ,0,0,0.5f, 3},
        new float[] {4, 0.3f,0,10,  1,   2, 0, 0, -6 },

        new float[] {0,-1,0,14,   0},
        new float[] {7, 0.65f, 0, 14, 1},
        new float[] {0,1,0,14,  0},
        new float[] {4, -0.7f, 0, 12,1,    1, -1, 0.5f, 14},

        new float[] {0,-1,0,14,  0},
        new float[] {1,0, 0,14,   0,  2, 0,0,16 },
        new float[] {0,1,0,  14,   1 },
        new float[] {0, 0, 0, 14, 0},
        new float[] {0, -1, 0,  14, 1},

        new float[] {0,0,0,16,  0}, 
        new float[] {2,1,0,14,  1}, 
        
    };
    /// <summary>
    /// Has 31 rows, three of them `new float[5]` all-zero rows. Row 1 places column 8 = 10 with
    /// column 7 = 1. The last five rows all use column 0 = 5, with column 3 between 10 and 20; one
    /// of them carries column 8 = -1.
    /// </summary>
    public static float[][] ROAD_OBJCTS_E1 = {
        new float[] {1, -1, 0, 0, 0, 0, -1, 1, 10},
        new float[5], 
        new float[] {0, 1,  0, -2, 1},
        new float[] {0, -1,  0, 2, 0}, 
        new float[] {11,   0,  0, 0, 0},
        new float[] {1, 1, 0, 0, 1},
        new float[5], 
        new float[] {0, 1, 0, -2, 1},

        new float[] {2,  0,  0, 0, 1,  2,-1, 0, 0 },  
        new float[] {6, -0.5f, 0, 14, 1},
        new float[] {2,  1,  0, 0, 1,  2, 1, 0, 0 },  
        new float[] {10, -1.8f, 0, 0,  0 },

        new float[] {0, 0,  0, 0,  0,  0, 0,    1,  10 },
        new float[] {0, 1, 0, 2,  1},
        new float[] {2, 0, 0, 2,  0 },
        new float[] {1, 0, 0, 0,  0 },
        new float[] {6,  0.5f, 0, 17, 0},

        new float[] {1, 1,  0, 0, 1}, 
        new float[] {0, -1,  0, 0, 1,  2,  0, 0, 0},
        new float[] {3, 0,   0,0, 1,   0, -1,1,  10 },
        new float[5],

        new float[] {1, 1, 0, 0, 0}, 
        new float[] {4, 0.3f, 0, 2, 0}, 

        new float[] {5,-1,0, 16, 0},
        new float[] {5,-1,0, 17, 0},
        new float[] {5,-1,0, 18, 0},

        new float[] {2, 1, 0, 15, 1,   2, 1, 0, 15},
        new float[] {5, 0,0,10, 0,   0, 0, 1, -1},
        new float[] {5,-1,0,14, 0},
        new float[] {5,1,0,14,0},
        new float[] {5,0,0,20,1}


    };


    /// <summary>
    /// Has 38 rows. The `new float[5]` row, written with a space before its comma, is still a plain
    /// five-zero row. The later rows are mostly column 0 = 5 with column 3 values from 4 to 25, and
    /// column 3 climbs 23, 24, 25 across three consecutive column 1 = -1 rows.
    /// </summary>
    public static float[][] ROAD_OBJCTS_E2 = {
        new float[] {1,-1,0,-4,0,0,0,1,10}, 
        new float[] {1,0,0,0,0}, 
        new float[] {1,1,0,4,1}, 
        new float[] {1,-1,0,-4,0}, 
        new float[] {1,0,0,0,0},
        new float[] {0,0,0,2,0},
        new float[] {1,1,0,4,1},
        new float[] {2,0,0,0,1, 2,-1,0,0},
        new float[] {6,0.5f,0,14,1},

        new float[] {3,0,0,-10,0,0,0,0.5f,-15},
        new float[] {0,0,0,5,0},
        new float[] {0,1,0,5,1,   0, 0,1, 10},
        new float[] {1,-1,0,0,0},
        new float[] {6, 0.5f,0,14,1},
        new float[] {5,-1,0,16,0}, 
        new float[] {5,-1,0,18,0}, 
        new float[] {0,0,0,-2,0},

        new float[5] ,

        new float[] {1,1,0,0,1, 2,1,0,0}, 
        new float[] {0,-1,0,0,0}, 
        new float[] {0,0,0,-2,0},
        new float[] {2,1,0,0,1, 2,1,0,0}, 
        new float[] {0,1,0,0,0}, 
        new float[] {0,0,0,0,1},
        new float[] {4,0.3f,0,0,1, 1,0,0.5f,5}, 
        new float[] {0,-1,0,-7,0}, 
        new float[] {7,  0.65f, 0,-5, 1}, 
        new float[] {0, -1, 0, -10,0 },
        new float[] {5,0,0,4,0},

        new float[] {0,1,0,-10,0},
        new float[] {5,-1,0,8,0},
        new float[] {5,1,0,8,0},
        new float[] {5,-1,0,23,0},
        new float[] {5,-1,0,24,0},
        new float[] {5,-1,0,25,0},
        new float[] {5,0,0,23,0},
        new float[] {5,0,0,24,0},

        new float[] {5,1,0,23,1},

    };

    public static float[][] ROAD_OBJCTS_D4 = {
        new float[] {1, -1, 0, 0, 0,  2, -1,  0, 0},
        new float[] { 1, 0, 0, 0, 0 }, 
        new float[] { 0, 1, 0, 0, 1}, 
        new float[] { 0, -1, 0, 0, 0 ,  2, 1, 0, 0 }, 
        new float[] {1, 0, 0, 0, 0}, 
        new float[] {1, 1, 0, 0, 1}, 

        new float[] {1, -1, 0, 0, 0,     2, -1, 0, 0},
        new float[5],
        new float[] {1, 1, 0, 0, 1}, 
        new float[] { 0, -1, 0, 0, 0,    2, -1, 0, 15 },
        new float[] {0,0,0,2, 0},
        new float[] {11,0,0,15,0}, 
        new float[] {1, 1, 0, 0, 1}, 
        new float[] {1, -1, 0, 5, 0},
        new float[] {0, 0, 0, 3,0},
        new float[] {0, 1, 0, 5, 1},

        new float[] { 0, -1, 0, 0, 0,   2, 0, 0, 0},
        new float[] { 1, 0, 0, 0, 0}, 
        new float[] { 0, 1, 0, 0, 1 }, 

        new float[] { 1, -1, 0, -4, 0 , 2, -1, 0, 10  },
        new float[] {1, 0, 0, -2, 0}, 
        new float[] { 0, 1, 0, 0, 1  },

        new float[] { 0, -1, 0, 10, 0  ,  2, 1, 0, 20  },
        new float[] {1, 0, 0, 5, 0 }, 
        new float[] { 0, 1, 0, 0, 1  },


        new float[] { 0, -1, 0, 0, 0 }, 
        new float[] { 0, 0, 0, 5, 0}, 
        new float[] { 1, 1, 0, 10, 1 }, 
        new float[] {12, 0, 0, 0, 1, 2, -1,0,0 }, 
        new float[] { 3, 0, 0, 0, 1 , 2, 0, 0, 0},
    };

    /// <summary>
    /// Has 27 rows. It opens with column 0 = 9 rows on column 1 values 0, -1 and 1, all at column 3
    /// = 20. Row 9 carries column 8 = -15, and the closing rows reach column 3 = -20, the lowest
    /// column-3 value in any table.
    /// </summary>
    public static float[][] ROAD_OBJCTS_D5 = {
        new float[] {4,0.3f,0,0,1}, 
        new float[] {2, 0,0, 0, 1,  1, 1, 1,  0 },
        new float[] { 9, 0, 0, 20, 0 }, 
        new float[] {9, -1, 0, 20, 0 }, 
        new float[] {9, 1, 0, 20, 1 }, 

        new float[] { 11,-1,0,10, 0 }, 
        new float[] {11,1,0,10, 1}, 
        new float[] { 11,-1,0, 0, 0},
        new float[] {11,1,0,0,1, 2,0,0,-15},

        new float[] { 5,0,0,6, 0 }, 
        new float[] {0,-1, 0, 0, 0   },  
        new float[] {0,1, 0,0,  1},
        new float[] {12,0,0,0,0 },
        new float[] {12,0,0,1,1, 2, -1, 0, 0},

        new float[] {9, 0, 0, 0, 0},
        new float[] {1, -1, 0, -4, 0 },
        new float[] {1, 0, 0, -2,0}, 
        new float[] {1, 1, 0, 0, 1}, 
        new float[] {10, -1.8f, 0, 0, 0, 1, 0, 1,  0 }, 

        new float[] {10, 1.8f, 0,0,  1},
        new float[] {11, 0, 0,-10, 0},
        new float[] {9, 0, 0, 15, 1},

        new float[] { 2, 0, 0, 0,0 },  
        new float[] {0, 1, 0, 0, 1, 1, 0, 1,  10 }, 
        new float[] {2, 0, 0, -10, 0}, 
        new float[] {0,-1,0,-20, 0}, 
        new float[] {0,1,0,-10,1}
      
    };

    /// <summary>
    /// Has 25 rows, including one `new float[5]` all-zero row. The first row places column 8 = -22,
    /// and three column 0 = 6 rows follow at column 3 = 14. The last three rows pair two column 0 =
    /// 10 entries, both at column 1 = -1.8f, with column 3 values 0 and 2.
    /// </summary>
    public static float[][] ROAD_OBJCTS_E3 = {
        new float[] {9, 0, 0, 15, 1,    0, 0, 1, -22 },
        new float[] { 6, 0.5f, 0, 14, 1}, 
        new float[] { 6, -0.5f, 0, 14,1, 1, 1, 1, 5 },
        new float[] {6, 0.5f, 0,  14,  1,  2, -1, 0, 0},
        new float[] {0, -1, 0, 0, 0}, 

        new float[] {1,0,0, 0,1},
        new float[] {0,-1,0, 2,0},
        new float[] {4,0.3f,0,0,1,    0, 0, 1, 5},
        new float[] {5,-1,0, 12,0 },

        new float[] { 0, -1, 0, 4, 0}, 
        new float[] {5, 0,0, 14, 0},
        new float[] {5, 1, 0, 16, 1}, 

        new float[] {0, -1, 0, 0, 0},
        new float[] {0,0,0,0,1, 0, 1, 1, 5}, 
        new float[] {1, -1, 0, 0, 0, 2, -1,0, 0 },
        new float[5],
        new float[] {0, 1, 0, 2, 1}, 

        new float[] {0, -1, 0,2, 0 },
        new float[] {4,0.3f,0,0,1,  1, 0, 0.5f, 0},
        new float[] {5,-1,0, 14, 0 },
        new float[] {5,-1,0,16,0},

        new float[] {2, 1, 0, 0,1  }, 
        new float[] { 10, -1.8f, 0, 0, 0 }, 
        new float[] { 10, -1.8f, 0, 2, 0 },
        new float[] {2, 1, 0, 0, 1, 2, 0, 0,  0}, 

    };

    /// <summary>
    /// Has 27 rows. Rows 14 to 17 are all nine-element rows with column 6 = 1 and column 7 = 1,
    /// while column 8 falls 0, 9, 7, 5. The last row uses column 0 = 3 with column 3 = 10.
    /// </summary>
    public static float[][] ROAD_OBJCTS_E4 = {
        new float[] {2, 1, 0, 0, 1 }, 
        new float[] {0, 1, 0, 0, 0 },
        new float[] {2, 0, 0, 0, 1, 2, -1,0,0 },
        new float[] {0, -1,0,0,0},

        new float[] {2, 1, 0, 0, 1, 2, 0, 0, 0},
        new float[] {5, -1, 0, 18, 0}, 
        new float[] {5, 0, 0, 14, 0}, 
        new float[] {5, 1, 0, 10, 1}, 

        new float[] {11,1,0,0,0},
        new float[]{5,-1,0,10,0},
        new float[] {5,0,0,14,0},
        new float[] {5,1,0,18,1},
        new float[] {4,0.3f,0,0,1}, 

        new float[] {6,-0.5f,0,14,1, 0, 1, 1, 0},
        new float[] {0,-1,0,4,0, 0,1,1,9 },
        new float[] {0,0,0,2,0,  0,  1, 1, 7 },
        new float[] {2,1,0,0,1,  0, 1, 1, 5 },
        new float[] {2,0,0,0,0},

        new float[] {0,0,0,-2,0},
        new float[] {0,1,0,0,1},
        new float[] {10,-1.8f,0,0,0},
        new float[] {10,1.8f,0,0,0},
        new float[] {1,0,0,0,1, 2, 0, 0,0 },

        new float[] {2,0,0,0,0},
        new float[] {1, 0, 0, -2, 0 },
        new float[] {1,1, 0,-2, 1, 1,1, 1, 10 },
        new float[] {3,0,0,10,1},

    };

    /// <summary>
    /// Has 31 rows. One row carries column 8 = -40, the smallest column-8 value in any table.
    /// Column 0 = 12 opens four of its blocks, and in each of them the row uses column 5 = 2 with
    /// column 6 = -1 or 1.
    /// </summary>
    public static float[][] ROAD_OBJCTS_E5 = {
        new float[] {12,0,0,0,1, 2, -1,0,   0},
        new float[] {9,-1,0,24,0 },
        new float[] {9, 0,0,22,0 },
        new float[] {9, 1,0,20,1},

        new float[] {10,-1.8f,0,8,0},
        new float[] {10,-1.8f,0,10,0},
        new float[] {11,0,0,8,0},
        new float[] {0,1,0,8, 1},

        new float[] {2,1,0,0,1,0,-1,1,-12}, 
        new float[] {5,-1,0,12,0, 0,-1,1,-10},
        new float[] {5,1,0,12, 1,  0,-1,1,-40},
        new float[] {5,-1,0,16,0},
        new float[] {5,0,0,12,0, 0,0,1,6},
        new float[] {5,0,0,28,0},
        new float[] {5,1,0,16,1},

        new float[] {12, 0,0,0,1,  2, 1, 0, 0 },
        new float[] {0,-1,0,-15,0},
        new float[] {0,0,0,-15,0},

        new float[] {12,0,0,0,1,  2,1,0,0},
        new float[] {0,0,0,3,0},
        new float[] {0,0, 0, 5, 0},
        new float[] {0,0,0,7,0},
        new float[] {0,1, 0 ,3,0 },

        new float[] {12,0,0,0,1, 2,-1,0,0},
        new float[]{1,0,0,0,0},
        new float[] {1,1,0,0,1, 1,0,1,15},
        new float[] {11,-1, 0, -2, 0},

        new float[] {0,0,0,0,0, 2,0,0,18},
        new float[] {9,-1,0,0,0},
        new float[] {10,-1.8f,0, 10,1},
        new float[] {10,1.8f,0,0,1, 0,1,1,8},

    };

    /// <summary>
    /// Stores references to the four A tables in this order, so ROAD_OBJCTS_A[0] is the same array
    /// object as ROAD_OBJCTS_A1. A write through either path is seen through the other. Each table
    /// must be declared above this line; otherwise its slot would hold null when this initializer
    /// runs.
    /// </summary>
    public static float[][][] ROAD_OBJCTS_A = { ROAD_OBJCTS_A1, ROAD_OBJCTS_A2, ROAD_OBJCTS_A3, ROAD_OBJCTS_A4 };
    /// <summary>
    /// Holds seven tables in name order, B1 to B7. For example, ROAD_OBJCTS_B[1][0][3] reads the
    /// first row of B2 at column 3, which is 14.
    /// </summary>
    public static float[][][] ROAD_OBJCTS_B = { ROAD_OBJCTS_B1, ROAD_OBJCTS_B2, ROAD_OBJCTS_B3, ROAD_OBJCTS_B4, ROAD_OBJCTS_B5, ROAD_OBJCTS_B6, ROAD_OBJCTS_B7 };
    /// <summary>
    /// Holds three C tables; valid indices are 0 to 2.
    /// </summary>
    public static float[][][] ROAD_OBJCTS_C = { ROAD_OBJCTS_C1, ROAD_OBJCTS_C2, ROAD_OBJCTS_C3 };
    /// <summary>
    /// Holds five D tables in name order, so index 3 is D4 and index 4 is D5.
    /// </summary>
    public static float[][][] ROAD_OBJCTS_D = { ROAD_OBJCTS_D1, ROAD_OBJCTS_D2, ROAD_OBJCTS_D3, ROAD_OBJCTS_D4, ROAD_OBJCTS_D5 };
    /// <summary>
    /// Holds five E tables in name order; valid indices are 0 to 4.
    /// </summary>
    public static float[][][] ROAD_OBJCTS_E = { ROAD_OBJCTS_E1, ROAD_OBJCTS_E2, ROAD_OBJCTS_E3, ROAD_OBJCTS_E4, ROAD_OBJCTS_E5 };
    /// <summary>
    /// Is the top of a four-level lookup: group (0 to 4 for A to E), then table, then row, then
    /// column. For example, ROAD_OBJCTS_ALL[0][0][1][8] reaches A1's second row, column 8, which is
    /// -33. The groups hold 4, 7, 3, 5 and 5 tables, so the valid table index depends on the group.
    /// </summary>
    public static float[][][][] ROAD_OBJCTS_ALL = { ROAD_OBJCTS_A, ROAD_OBJCTS_B, ROAD_OBJCTS_C, ROAD_OBJCTS_D, ROAD_OBJCTS_E };

    /// <summary>
    /// Has 13 entries, indices 0 to 12. Across all the tables, column 0 stays between 0 and 12,
    /// which matches this index range. Adding or removing a name shifts the index of every later
    /// entry.
    /// </summary>
    public static string[] DYNAMIC_OBJECT_NAMES = { "Rock1", "Stock", "Trunk1", "Trunk2", "Rock2", "RollRock", "FireRollRock", "Rock3", "Rock4", "Nuche", "Shirenhua", "Effect_Prop_Thunder_01", "FireLine" };
    /// <summary>
    /// Has 3 entries, indices 0 to 2. Column 5 of the nine-element rows stays between 0 and 2 in
    /// every table, matching this range.
    /// </summary>
    public static string[] DYNAMIC_AWARD_NAMES = { "Award_5", "Award_10", "Award_Jump" };

    /// <summary>
    /// Holds two rows of four integers each, as a jagged int array; the second row repeats the
    /// value 4.
    /// </summary>
    public static int[][] SELECTED_GROUP = {
        new int[] {1, 2, 3, 4},
        new int[] {6, 2, 4, 4}
    };

}
